/*
 * Keyless view row; its columns map to STOCKREF, INVENNO and ONHAND.
 */
namespace ManagementDataAccess.Models;

public class LvStinvtot
{
    public int? Stockref { get; set; }

    public short? Invenno { get; set; }

    public double? Onhand { get; set; }
}
