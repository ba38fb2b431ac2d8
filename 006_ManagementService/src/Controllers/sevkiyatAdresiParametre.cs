/*
 * Request body holding a single cariId integer.
 */
namespace ManagementService.Controllers;
public class sevkiyatAdresiParametre
{
    public int cariId { get; set; }
}
