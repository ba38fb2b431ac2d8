/*
 * Holds only a Message string, set through the constructor.
 */
namespace ManagementService.Controllers;
public class Response<T>
{
    public string Message { get; set; }

    public Response(string message)
    {
        Message = message;
    }
}
