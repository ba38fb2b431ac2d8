/*
 * Request body holding a single modulId integer.
 */
namespace ManagementService.Controllers;
public class tasarimParameter
{
    public int modulId { get; set; }
}
