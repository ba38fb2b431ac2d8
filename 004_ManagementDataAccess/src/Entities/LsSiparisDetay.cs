using ManagementDataAccess.Models;

namespace ManagementDataAccess.Entities;

/// <summary>
/// Fiş satırı: ORFLINE alanları ve satır iskontoları (yüzde)
/// </summary>
public class LsSiparisDetay : LgOrfline
{
    /// <summary>
    /// Percent values, one per discount level. Null leaves that level unset rather than 0.
    /// </summary>
    public double? Discount1 { get; set; }

    public double? Discount2 { get; set; }

    public double? Discount3 { get; set; }

    public double? Discount4 { get; set; }

    public double? Discount5 { get; set; }

    public double? Discount6 { get; set; }
}
