/*
 * Holds one row keyed by Logicalref and linked by the int? Itemref and Variantref, as a plain
 * property bag with no logic.
 */
#pragma warning disable CS1591
namespace ManagementDataAccess.Models;

public class LgSerilotn
{
    public int Logicalref { get; set; }

    public int? Itemref { get; set; }

    public short? Sltype { get; set; }

    /// <summary>
    /// Code, Name and Grouplotno are the non-nullable strings; each starts as null through = null!
    /// and must be set before use.
    /// </summary>
    public string Code { get; set; } = null!;

    public string Name { get; set; } = null!;

    public short? State { get; set; }

    public short? Siteid { get; set; }

    public short? Recstatus { get; set; }

    public int? Orglogicref { get; set; }

    public int? Wfstatus { get; set; }

    public string? Orglogoid { get; set; }

    public short? CapiblockCreatedby { get; set; }

    public DateTime? CapiblockCreadeddate { get; set; }

    public short? CapiblockCreatedhour { get; set; }

    public short? CapiblockCreatedmin { get; set; }

    public short? CapiblockCreatedsec { get; set; }

    public short? CapiblockModifiedby { get; set; }

    public DateTime? CapiblockModifieddate { get; set; }

    public short? CapiblockModifiedhour { get; set; }

    public short? CapiblockModifiedmin { get; set; }

    public short? CapiblockModifiedsec { get; set; }

    public int? Variantref { get; set; }

    public string Grouplotno { get; set; } = null!;
}
#pragma warning restore CS1591
