/*
 * Holds nullable auto-properties only, with no logic.
 */
namespace ManagementDataAccess.Models;

public partial class ValvonixCostDetail
{
    public int? Mid { get; set; }

    public string MamulKodu { get; set; }

    public string MamulAdi { get; set; }

    public int? Logicalref { get; set; }

    public string UrunKodu { get; set; }

    public string UrunAciklamasi { get; set; }

    public string OzelKodu { get; set; }

    public string GrupKodu { get; set; }

    public string Marka { get; set; }

    /// <summary>
    /// Miktar is double? while Fiyat and Tutar are decimal?, so Miktar * Fiyat needs a cast such as
    /// (decimal?)Miktar, and a null operand makes the product null.
    /// </summary>
    public double? Miktar { get; set; }

    public decimal? Fiyat { get; set; }

    public decimal? Tutar { get; set; }
}
