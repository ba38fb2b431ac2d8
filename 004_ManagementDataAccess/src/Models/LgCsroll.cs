/*
 * Holds one row as a plain mutable object for Entity Framework Core. Every member is a public
 * auto-property, and the class declares no method, constructor or navigation property. All
 * properties except Logicalref are nullable, so a NULL column reads back as null rather than a
 * default, and callers must test HasValue before using a value. Links to other rows exist only as
 * int? fields whose names end in ref, so any join has to be written in the query.
 */
using System;
using Microsoft.EntityFrameworkCore;

namespace ManagementDataAccess.Models;

public class LgCsroll
{
    /// <summary>
    /// Logicalref is the only non-nullable property, so a newly constructed instance carries 0 here
    /// until it is set or loaded.
    /// </summary>
    public int Logicalref { get; set; }

    public int? Cardref { get; set; }

    public int? Centerref { get; set; }

    /// <summary>
    /// Rollno is a free string, and nothing in the class limits its length or format.
    /// </summary>
    public string? Rollno { get; set; }

    public string? Specode { get; set; }

    public string? Cyphcode { get; set; }

    public DateTime? Date { get; set; }

    public short? Trcode { get; set; }

    public short? Branch { get; set; }

    public short? Department { get; set; }

    public short? Destbranch { get; set; }

    public short? Destdepartment { get; set; }

    public short? Cardmd { get; set; }

    public short? Proctype { get; set; }

    public short? Onepayline { get; set; }

    public short? Fromcash { get; set; }

    public short? Accounted { get; set; }

    public int? Averageage { get; set; }

    public short? Doccnt { get; set; }

    public short? Printcnt { get; set; }

    /// <summary>
    /// Total, the rates and the net amounts are separate double? values that the class never
    /// computes from one another. A caller that changes Total must update Trnet and Reportnet
    /// itself if they are meant to agree.
    /// </summary>
    public double? Total { get; set; }

    public short? Trcurr { get; set; }

    public double? Trrate { get; set; }

    public double? Trnet { get; set; }

    public double? Reportrate { get; set; }

    public double? Reportnet { get; set; }

    /// <summary>
    /// Genexp1 to Genexp6 are six independent properties rather than a collection, so code that
    /// handles all of them has to name each one.
    /// </summary>
    public string? Genexp1 { get; set; }

    public string? Genexp2 { get; set; }

    public string? Genexp3 { get; set; }

    public string? Genexp4 { get; set; }

    public string? Genexp5 { get; set; }

    public string? Genexp6 { get; set; }

    public int? Accficheref { get; set; }

    public int? Cashtransref { get; set; }

    public int? Accref { get; set; }

    /// <summary>
    /// The creation stamp is split across a DateTime? date and three short? parts for hour, minute
    /// and second. Rebuilding a full moment needs all four values, and any of them can be null on
    /// its own.
    /// </summary>
    public short? CapiblockCreatedby { get; set; }

    public DateTime? CapiblockCreadeddate { get; set; }

    public short? CapiblockCreatedhour { get; set; }

    public short? CapiblockCreatedmin { get; set; }

    public short? CapiblockCreatedsec { get; set; }

    /// <summary>
    /// The modification stamp uses the same split layout as the creation stamp above.
    /// </summary>
    public short? CapiblockModifiedby { get; set; }

    public DateTime? CapiblockModifieddate { get; set; }

    public short? CapiblockModifiedhour { get; set; }

    public short? CapiblockModifiedmin { get; set; }

    public short? CapiblockModifiedsec { get; set; }

    public short? Cancelled { get; set; }

    public short? Cancelledacc { get; set; }

    public string? Tradinggrp { get; set; }

    public short? Genexctyp { get; set; }

    public short? Lineexctyp { get; set; }

    public short? Textinc { get; set; }

    public short? Siteid { get; set; }

    public short? Recstatus { get; set; }

    public int? Orglogicref { get; set; }

    public int? Wfstatus { get; set; }

    public short? Opstat { get; set; }

    public double? Infidx { get; set; }

    public int? Projectref { get; set; }

    public short? Affectcollatrl { get; set; }

    public int? Collatrollref { get; set; }

    public short? Grpfirmtrans { get; set; }

    public short? Affectrisk { get; set; }

    public int? Bncreref { get; set; }

    public string? Orglogoid { get; set; }

    public short? Frombank { get; set; }

    public short? Degactive { get; set; }

    public short? Degcurr { get; set; }

    public double? Degcurrrate { get; set; }

    public short? Approve { get; set; }

    public DateTime? Approvedate { get; set; }

    /// <summary>
    /// Degactive2, Degcurr2 and Degcurrrate2 form a second set beside Degactive, Degcurr and
    /// Degcurrrate, and nothing here ties the two sets together.
    /// </summary>
    public short? Degactive2 { get; set; }

    public short? Degcurr2 { get; set; }

    public double? Degcurrrate2 { get; set; }

    public int? Salesmanref { get; set; }

    /// <summary>
    /// Guid is a string? rather than System.Guid, so in-memory equality is an ordinal string
    /// comparison that treats letter case as significant.
    /// </summary>
    public string? Guid { get; set; }

    public DateTime? Docdate { get; set; }

    public DateTime? Printdate { get; set; }

    public string? Docode { get; set; }

    public short? Status { get; set; }
}
