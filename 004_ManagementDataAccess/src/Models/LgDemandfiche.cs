/*
 * Holds one row as a plain mutable object for Entity Framework Core, with no methods or navigation
 * properties. Logicalref is the only non-nullable mapped property, and the rest may be null.
 * DepoAdi is the exception to the mapping and exists only in memory.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ManagementDataAccess.Models;

public class LgDemandfiche
{
    public int Logicalref { get; set; }

    public string? Ficheno { get; set; }

    /// <summary>
    /// The date is a DateTime? and the time a separate int?, and this class never combines or
    /// converts the two.
    /// </summary>
    public DateTime? Date { get; set; }

    public int? Time { get; set; }

    public string? Docode { get; set; }

    public short? Status { get; set; }

    public string? Specode { get; set; }

    public string? Cyphcode { get; set; }

    public short? Sourceindex { get; set; }

    public short? Branch { get; set; }

    public short? Department { get; set; }

    public short? Factorynr { get; set; }

    public short? Siteid { get; set; }

    public short? Recstatus { get; set; }

    public int? Orglogicref { get; set; }

    public int? Wfstatus { get; set; }

    /// <summary>
    /// The creation and modification stamps are each split into a DateTime? date plus short? hour,
    /// minute and second parts, and any part may be null.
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

    public short? Demandtype { get; set; }

    public int? Demandref { get; set; }

    public short? Printcnt { get; set; }

    public short? Textinc { get; set; }

    public short? Userno { get; set; }

    public int? Wflowcrdref { get; set; }

    public int? Projectref { get; set; }

    public int? Perref { get; set; }

    public string? Guid { get; set; }

    public DateTime? Printdate { get; set; }

    public int? Notifycrdref { get; set; }

    /// <summary>
    /// NotMapped keeps DepoAdi out of the model, so Entity Framework Core never reads or writes it.
    /// It is null after every load and must be filled by the code that uses it, and setting it
    /// changes nothing in the database.
    /// </summary>
    [NotMapped]
    public string? DepoAdi { get; set; }

}
