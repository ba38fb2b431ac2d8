namespace ManagementDataAccess.Entities;

/// <summary>
/// Sipariş / irsaliye / fatura fişi başlığı ve satırları
/// </summary>
public class EntOrdficheWithDetails
{
    /// <summary>
    /// Both members start initialized. An empty list is a fiche with no lines.
    /// </summary>
    public LsSiparis FisBaslik { get; set; } = new LsSiparis();

    public List<LsSiparisDetay> FisDetaylar { get; set; } = new List<LsSiparisDetay>();
}
