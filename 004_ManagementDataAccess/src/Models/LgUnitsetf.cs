/*
 * Holds one row of code, name and short status-like fields as plain settable properties keyed by
 * Logicalref, with no validation.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace ManagementDataAccess.Models;

public class LgUnitsetf
{
    [Key]
    public int Logicalref { get; set; }

    public string? Code { get; set; }

    public string? Name { get; set; }

    public short? Cardtype { get; set; }

    public short? Specitem { get; set; }

    public string? Specode { get; set; }

    public string? Cyphcode { get; set; }

    /// <summary>
    /// As in the barcode rows, each Capiblock date is a DateTime? and the time parts are separate
    /// short? values that nothing here keeps consistent.
    /// </summary>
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

    public short? Siteid { get; set; }

    public short? Recstatus { get; set; }

    public int? Orglogicref { get; set; }

    public int? Wfstatus { get; set; }

    /// <summary>
    /// Guid is a string?, not System.Guid, so no format is enforced and comparisons are ordinal
    /// string comparisons.
    /// </summary>
    public string? Guid { get; set; }
}
