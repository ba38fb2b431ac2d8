/*
 * Holds a user's permissions grouped by area. The account permission group is created on
 * construction, so it is not null on a new instance.
 */
namespace ManagementDataAccess.Entities;

/// <summary>
/// Kullanıcının yetkileri (DV_YETKIGRUP.YetkiJson)
/// </summary>
public class EntKullaniciYetki
{
    public CariYetkileri cariYetkileri { get; set; } = new CariYetkileri();

    public class CariYetkileri
    {
        public bool CariListeleyebilsin { get; set; }
    }
}
