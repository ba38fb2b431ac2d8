/*
 * Wraps any payload in a single Data property set by the constructor.
 */
namespace ManagementService.Controllers;
public class DataResponse<T>
{
    public T Data { get; set; }

    public DataResponse(T data)
    {
        Data = data;
    }
}
