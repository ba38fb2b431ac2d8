using ManagementDataAccess.Models;

namespace ManagementDataAccess.Entities;

/// <summary>
/// Teklif fişi (DV_ORDERFICHE) başlığı ve satırları
/// </summary>
public class EntDvOrdficheWithDetails
{
    /// <summary>
    /// Header and line list both start initialized, so a new instance never holds null for either.
    /// </summary>
    public DvOrderfiche FisBaslik { get; set; } = new DvOrderfiche();

    public List<LsSiparisDetayDv> FisDetaylar { get; set; } = new List<LsSiparisDetayDv>();
}
