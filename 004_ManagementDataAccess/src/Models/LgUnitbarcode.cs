/*
 * Holds one barcode row as settable properties with no logic. Logicalref is the [Key] member, the
 * several ref numbers are bare int? values that nothing here checks, and Barcode is a string? with
 * no length or format attribute.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace ManagementDataAccess.Models;

public class LgUnitbarcode
{
    [Key]
    public int Logicalref { get; set; }

    public int? Itmunitaref { get; set; }

    public int? Itemref { get; set; }

    public int? Variantref { get; set; }

    public int? Unitlineref { get; set; }

    public short? Linenr { get; set; }

    public string? Barcode { get; set; }

    public short? Siteid { get; set; }

    public short? Recstatus { get; set; }

    public int? Orglogicref { get; set; }

    public short? Typ { get; set; }

    public short? Wbarcodeshift { get; set; }

    public string? Globalid { get; set; }

    /// <summary>
    /// Creation and modification times are split into a DateTime? plus separate hour, minute and
    /// second shorts. This class never combines them, so the reader must assemble any full
    /// timestamp.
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
}
