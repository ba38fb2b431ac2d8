/*
 * Declares the sign-in and token-validation contract, plus the AuthenticateType values. Their
 * names become the token's role claim, and the User value selects the longer token lifetime.
 */
using System.Security.Claims;
using System.Threading.Tasks;

namespace ManagementCore.BasicAuthenticationProvider
{
    public interface IBasicAuthenticationProvider
    {
        Task<Authentication> Authenticate(string username, string password, Authenticate? authenticate = null, AuthenticateType authenticateType = AuthenticateType.User);
        Authenticate ValidateToken(string token);
        Authenticate ValidateUser(ClaimsPrincipal user);
    }

    public enum AuthenticateType
    {
        User = 0,
        Customer = 1,
        WebChat = 2,
        APITransaction = 3,
        Management = 4
    }
}
