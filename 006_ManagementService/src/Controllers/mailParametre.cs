/*
 * Request body with mail address, konu, mesaj and integer ids; kullaniciAciklama is the only
 * string that may be null.
 */
namespace ManagementService.Controllers;
public class mailParametre
{
    public string mailAdresi { get; set; }
    public string konu { get; set; }
    public string mesaj { get; set; }
    public int kullaniciId { get; set; }
    public string? kullaniciAciklama { get; set; }
    public int cariId { get; set; }
    public int ptId { get; set; }
}
