using ManagementDataAccess.Models;

namespace ManagementDataAccess.Entities;

/// <summary>
/// Teklif satırı: DV_ORDERFICHELINE alanları ve satır iskontoları (yüzde)
/// </summary>
public class LsSiparisDetayDv : DvOrderficheline
{
    /// <summary>
    /// Only three discount levels here, against six on LsSiparisDetay.
    /// </summary>
    public double? Discount1 { get; set; }

    public double? Discount2 { get; set; }

    public double? Discount3 { get; set; }
}
