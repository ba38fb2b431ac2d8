/*
 * Request body holding a list of fiche numbers and a nullable trcode.
 */
namespace ManagementService.Controllers;
public class IrsaliyeByFicheno
{
    public List<string> fichenos { get; set; }
    public short? trcode { get; set; }
}
