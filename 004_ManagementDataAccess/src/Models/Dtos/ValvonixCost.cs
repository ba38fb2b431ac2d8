/*
 * Holds plain nullable auto-properties. Tutar is decimal? and Miktar is double?, so combining them
 * needs an explicit cast.
 */
namespace ManagementDataAccess.Models;

public partial class ValvonixCost
{
    public int? Logicalref { get; set; }

    public string Code { get; set; }

    public string Name { get; set; }

    public string Name2 { get; set; }

    public string Specode { get; set; }

    public string Stgrpcode { get; set; }

    public string Barcode { get; set; }

    public decimal? Tutar { get; set; }

    public double? Miktar { get; set; }
}
