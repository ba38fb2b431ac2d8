/*
 * Maps one wide row keyed by Logicalref in which every other column is nullable, so code reading a
 * value must handle null first, for example through ?? or HasValue. Only [Key] is annotated, so no
 * length, range or required rule is checked on the object, and six Genexp columns hold free
 * strings.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace ManagementDataAccess.Models;

public class LgBnfiche
{
    [Key]
    public int Logicalref { get; set; }

    public int? Sourcefref { get; set; }

    public string? Ficheno { get; set; }

    public int? Salesmanref { get; set; }

    public DateTime? Date { get; set; }

    public string? Guid { get; set; }

    public short? Trcode { get; set; }

    public short? Branch { get; set; }

    public string? Specode { get; set; }

    public string? Cyphcode { get; set; }

    public short? Sign { get; set; }

    public short? Accounted { get; set; }

    public short? Cancelled { get; set; }

    public int? Accficheref { get; set; }

    public short? Printcnt { get; set; }

    /// <summary>
    /// Creation time is split across CapiblockCreadeddate plus separate hour, minute and second
    /// shorts. Each part may be null on its own, so a full timestamp can be rebuilt only when all
    /// four hold values; for example, hour 14, minute 5 and second 30 added to the date give
    /// 14:05:30.
    /// </summary>
    public short? CapiblockCreatedby { get; set; }

    public DateTime? CapiblockCreadeddate { get; set; }

    public short? CapiblockCreatedhour { get; set; }

    public short? CapiblockCreatedmin { get; set; }

    public short? CapiblockCreatedsec { get; set; }

    /// <summary>
    /// Modification time uses the same split as creation: a date and three short parts.
    /// </summary>
    public short? CapiblockModifiedby { get; set; }

    public DateTime? CapiblockModifieddate { get; set; }

    public short? CapiblockModifiedhour { get; set; }

    public short? CapiblockModifiedmin { get; set; }

    public short? CapiblockModifiedsec { get; set; }

    public short? Cancelledacc { get; set; }

    public short? Genexctyp { get; set; }

    public short? Lineexctyp { get; set; }

    public short? Textinc { get; set; }

    public short? Siteid { get; set; }

    public short? Recstatus { get; set; }

    public int? Orglogicref { get; set; }

    public int? Wfstatus { get; set; }

    public string? Trangrpno { get; set; }

    public string? Orglogoid { get; set; }

    public int? Projectref { get; set; }

    public short? Status { get; set; }

    public short? Reflected { get; set; }

    public int? Reflaccficheref { get; set; }

    public short? Cancelledreflacc { get; set; }

    public short? Approve { get; set; }

    public DateTime? Approvedate { get; set; }

    public int? Offerref { get; set; }

    public short? Crcardwzd { get; set; }

    public DateTime? Printdate { get; set; }

    public int? Gibaccficheref { get; set; }

    public int? Partialcspayref { get; set; }

    public int? Bnaccountref { get; set; }

    public short? Modulenr { get; set; }

    public int? Collatrollref { get; set; }

    public int? Collattrnref { get; set; }

    public int? Collatcardref { get; set; }

    public int? Bncrref { get; set; }

    public int? Crcardfcref { get; set; }

    public int? Ftime { get; set; }

    public string? Genexp1 { get; set; }

    public string? Genexp2 { get; set; }

    public string? Genexp3 { get; set; }

    public string? Genexp4 { get; set; }

    public string? Genexp5 { get; set; }

    public string? Genexp6 { get; set; }

    /// <summary>
    /// Repdebit, Repcredit, Debittot and Credittot are doubles, so values such as 0.1 are stored
    /// approximately and exact equality after summing may not hold.
    /// </summary>
    public double? Repdebit { get; set; }

    public double? Repcredit { get; set; }

    public short? Eximvat { get; set; }

    /// <summary>
    /// The property name is Deparment as written; mapping by name uses exactly this spelling.
    /// </summary>
    public short? Deparment { get; set; }

    public double? Debittot { get; set; }

    public double? Credittot { get; set; }

    public short? Crcardwzdper { get; set; }

    public int? Leasingref { get; set; }

    public short? Fromcreditclose { get; set; }

    public short? Fromcurdiffproc { get; set; }

    public short? Fromcrstruct { get; set; }
}
