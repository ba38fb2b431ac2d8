/*
 * Signs a user in by posting mail and password as JSON to a configured remote endpoint, then swaps
 * the token it returns for one issued locally. Each local token is signed with HMAC-SHA256 and
 * then encrypted with AES key wrap, and both steps use the one static key. ValidateToken can
 * therefore read only tokens made with that same key. When the key is generated at startup, tokens
 * from an earlier run fail validation. ValidateToken and ValidateUser both rebuild the
 * Authenticate record from the UserData claim, which holds the whole record as JSON.
 */
using Microsoft.IdentityModel.Logging;
using Microsoft.IdentityModel.Tokens;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Security.Claims;
using System.IdentityModel.Tokens.Jwt;
using System;
using System.Dynamic;
using System.Linq;
using System.Security.Cryptography;
using ManagementCore.BasicAuthenticationProvider;

namespace ManagementCore.BasicAuthentication
{
    /// <summary>
    /// Request body for the remote sign-in call. Newtonsoft keeps these lowercase names as written,
    /// so the JSON is {"mail":…,"password":…,"rememberMe":…}. rememberMe is never set here, so it
    /// goes out as null.
    /// </summary>
    public class Login
    {
        public string mail { get; set; }
        public string password { get; set; }
        public Nullable<bool> rememberMe { get; set; }
    }

    public class BasicAuthenticationProvider : IBasicAuthenticationProvider
    {
        // İmza ve şifreleme anahtarı ayarlar.json'daki jwtAnahtari'ndan türetilir; yoksa her açılışta rastgele üretilir
        public static readonly SymmetricSecurityKey symmetricSecurityKey = new SymmetricSecurityKey(
            new ManagementDataAccess.Ortak().ayarlar().GetValueOrDefault("jwtAnahtari") is string anahtar && anahtar.Length > 0
                ? SHA256.HashData(Encoding.UTF8.GetBytes(anahtar)) : RandomNumberGenerator.GetBytes(32));

        public BasicAuthenticationProvider()
        {
        }

        /// <summary>
        /// Servis gerçeklemesi ya da işletme adına ne oluyor ise Management bilgileri ile SignIn olarak bu hizmet kullanılır.
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="userPassword"></param>
        /// <param name="authenticate"></param>
        /// <param name="authenticateType"></param>
        /// <returns></returns>
        public async Task<Authentication> Authenticate(string userName, string userPassword, Authenticate authenticate = null, AuthenticateType authenticateType = AuthenticateType.User)
        {
            // The endpoint is read from the settings key authAdresi, with a fixed fallback when
            // the key is absent.
            string url = new ManagementDataAccess.Ortak().ayarlar().GetValueOrDefault("authAdresi", "https://auth.example/api/NoAuth/Authenticate");
            var postData = JsonConvert.SerializeObject(new Login { mail = userName, password = userPassword });

            using (var httpClient = new HttpClient())
            {
                var httpContent = new StringContent(postData, Encoding.UTF8, "application/json");

                // The HTTP status code is not checked. Only the parsed body decides whether the
                // sign-in succeeded.
                HttpResponseMessage httpResponse = await httpClient.PostAsync(url, httpContent);
                var result = await httpResponse.Content.ReadAsStringAsync();

                // The values are dynamic, so Newtonsoft fills them with JToken objects, which is
                // why kullanici is read with ToObject below. An empty body or a literal null gives
                // a null dictionary. Together with a null resultObject or resultCode 2, that ends
                // the call with a null result.
                Dictionary<string, dynamic> deserializedJsonObject = JsonConvert.DeserializeObject<Dictionary<string, dynamic>>(result);

                // Deserialize başarılı oldu mu?
                if (deserializedJsonObject == null || deserializedJsonObject["resultObject"] == null || deserializedJsonObject["resultCode"] == 2)
                {
                    return null;
                }

                // resultObject is round-tripped through JSON to map it onto Authentication. A
                // literal null maps to an empty instance.
                Authentication auth = JsonConvert.DeserializeObject<Authentication>(JsonConvert.SerializeObject(deserializedJsonObject?["resultObject"])) ?? new Authentication();
                // The remote service's token must be copied here, before JwtToken is overwritten
                // with the local token below.
                auth.ManageServiceToken = auth.JwtToken;

                // Without a caller-supplied record, one is built with Id -1 and empty mail and
                // title, carrying only the remote kullanici object. Those empty strings end up in
                // the Name and GivenName claims.
                if (authenticate == null)
                {
                    authenticate = new Authenticate
                    {
                        AuthenticateDate = DateTime.Now,
                        AuthenticateType = (int)authenticateType,
                        Id = -1,
                        KullaniciMail = "",
                        KullaniciUnvan = "",
                        kullanici = deserializedJsonObject?["resultObject"]["kullanici"]?.ToObject<Dictionary<string, dynamic?>>()
                    };
                }

                auth.JwtToken = GenerateTokenString(authenticate, authenticateType);

                // bilgileri geri döndür
                return auth;
            }
        }

        /// <summary>
        /// Claims: Role is the enum name, for example "User". GroupSid is "#" plus Id, for example
        /// "#-1". UserData holds the whole record as JSON. The token lasts 512 minutes for User and
        /// 2 minutes for every other type.
        /// </summary>
        private string GenerateTokenString(Authenticate authenticate, AuthenticateType authenticateType = AuthenticateType.User)
        {
            var tokenHandler = new JwtSecurityTokenHandler();


            var tokenDescriptor = new SecurityTokenDescriptor
            {
                Subject = new ClaimsIdentity(new[]
                {
                    new Claim(ClaimTypes.Role, authenticateType.ToString()),
                    new Claim(ClaimTypes.Name, authenticate.KullaniciMail),
                    new Claim(ClaimTypes.GroupSid,"#"+authenticate.Id.ToString()),
                    new Claim(ClaimTypes.GivenName, authenticate.KullaniciUnvan),                    
                    new Claim(ClaimTypes.UserData, JsonConvert.SerializeObject(authenticate))
                }),
                Expires = DateTime.Now.AddMinutes(authenticateType == AuthenticateType.User ? 512 : 2),
                SigningCredentials = new SigningCredentials(symmetricSecurityKey, SecurityAlgorithms.HmacSha256Signature),
                EncryptingCredentials = new EncryptingCredentials(symmetricSecurityKey, SecurityAlgorithms.Aes256KW, SecurityAlgorithms.Aes256CbcHmacSha512),

            };

            // Because EncryptingCredentials is set, the signed token is wrapped in an encrypted
            // one. WriteToken turns it into the compact string form.
            SecurityToken securityToken = tokenHandler.CreateToken(tokenDescriptor);
            return tokenHandler.WriteToken(securityToken);
        }

        /// <summary>
        /// Servis tetiklendiğinde header içerisindeki Token ile kullanıcı doğrulaması yapmak için şablon verisini tekrar oluşturan metottur.
        /// </summary>
        /// <param name="jwtToken"></param>
        /// <returns></returns>
        public Authenticate ValidateToken(string jwtToken)
        {
            // The same static key both decrypts and checks the signature. Issuer and audience are
            // ignored. ClockSkew of zero enforces expiry exactly, instead of allowing the default
            // five-minute tolerance.
            var tokenValidationParameters = new TokenValidationParameters
            {
                ValidateIssuerSigningKey = true,
                IssuerSigningKey = BasicAuthenticationProvider.symmetricSecurityKey,
                TokenDecryptionKey = BasicAuthenticationProvider.symmetricSecurityKey,
                ValidateIssuer = false,
                ValidateAudience = false,
                ValidateLifetime = true,
                ClockSkew = TimeSpan.Zero,
            };

            // A bad signature, a failed decryption, an expired token or malformed input makes this
            // call throw rather than return null.
            var user = new JwtSecurityTokenHandler().ValidateToken(jwtToken, tokenValidationParameters, out SecurityToken securityToken);
            if (user == null)
            {
                return null;
            }

            // A token without a UserData claim yields null rather than a partial record.
            Claim claim = user.Claims.FirstOrDefault(p => p.Type == ClaimTypes.UserData);

            if (claim != null)
            {
                return JsonConvert.DeserializeObject<Authenticate>(claim.Value);
            }

            return null;
        }

        /// <summary>
        /// AuthenticationENtity elde etmek için hizmetin sağladığı temel kimlik yapısındaki kişi verisini dönen metottur.
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public Authenticate ValidateUser(ClaimsPrincipal user)
        {
            // Reads a principal that is already authenticated, without checking any token again,
            // and extracts UserData the same way ValidateToken does.
            if (user == null)
            {
                return null;
            }
            Claim claim = user.Claims.FirstOrDefault(p => p.Type == ClaimTypes.UserData);

            if (claim != null)
            {
                return JsonConvert.DeserializeObject<Authenticate>(claim.Value);
            }

            return null;
        }
    }
}
