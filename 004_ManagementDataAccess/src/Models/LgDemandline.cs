/*
 * Holds one line row as a plain mutable object for Entity Framework Core, with no methods. Any
 * rule linking its amounts, prices and references is therefore kept by callers, not here.
 * Logicalref is the only non-nullable property, so every other value, including amounts and
 * prices, may be null. Links to other rows, such as Demandficheref, are plain int? fields with no
 * navigation property, so joins are written in queries.
 */
using System;
using Microsoft.EntityFrameworkCore;

namespace ManagementDataAccess.Models;

public class LgDemandline
{
    public int Logicalref { get; set; }

    public int? Demandficheref { get; set; }

    public int? Itemref { get; set; }

    public int? Clientref { get; set; }

    /// <summary>
    /// Amount, Meetamnt and Cancamount are independent double? values, and the class keeps no
    /// relation among them.
    /// </summary>
    public double? Amount { get; set; }

    public double? Meetamnt { get; set; }

    public double? Cancamount { get; set; }

    public int? Uomref { get; set; }

    public int? Usref { get; set; }

    /// <summary>
    /// Uinfo1 to Uinfo8 are eight separate double? slots rather than an array, so code that handles
    /// all of them must name each one.
    /// </summary>
    public double? Uinfo1 { get; set; }

    public double? Uinfo2 { get; set; }

    public double? Uinfo3 { get; set; }

    public double? Uinfo4 { get; set; }

    public double? Uinfo5 { get; set; }

    public double? Uinfo6 { get; set; }

    public double? Uinfo7 { get; set; }

    public double? Uinfo8 { get; set; }

    public short? Meettype { get; set; }

    public DateTime? Procuredate { get; set; }

    public short? Sourceindex { get; set; }

    public short? Branch { get; set; }

    public short? Department { get; set; }

    public short? Factorynr { get; set; }

    public int? Bommasterref { get; set; }

    public int? Bomrevref { get; set; }

    public string? Specode { get; set; }

    public string? Lineexp { get; set; }

    public short? Status { get; set; }

    public short? Siteid { get; set; }

    public short? Recstatus { get; set; }

    public int? Orglogicref { get; set; }

    public int? Wfstatus { get; set; }

    public int? Paydefref { get; set; }

    public short? Linetype { get; set; }

    public string? Cyphcode { get; set; }

    public short? Cpstflag { get; set; }

    public short? Detline { get; set; }

    /// <summary>
    /// Prevlineref is an int? and Prevlineno a short?, and the class sets neither from the other.
    /// </summary>
    public int? Prevlineref { get; set; }

    public short? Prevlineno { get; set; }

    /// <summary>
    /// Lineno is short?, so values above 32767 do not fit.
    /// </summary>
    public short? Lineno { get; set; }

    public string? Username { get; set; }

    public DateTime? Fichedate { get; set; }

    public int? Mrplineref { get; set; }

    public int? Mrpheadref { get; set; }

    public short? Altitemuse { get; set; }

    public short? Mrpheadtype { get; set; }

    public short? Ordpeguse { get; set; }

    public double? Ordpegamount { get; set; }

    public double? Price { get; set; }

    public int? Procuretime { get; set; }

    public short? Invuseparam { get; set; }

    public int? Prodordref { get; set; }

    public int? Polineref { get; set; }

    public int? Displineref { get; set; }

    public int? Plnstfcref { get; set; }

    public int? Plnstlref { get; set; }

    public short? Plnficheper { get; set; }

    public short? Realsrcindex { get; set; }

    public int? Accountref { get; set; }

    public int? Centerref { get; set; }

    public int? Projectref { get; set; }

    public int? Crsaccountref { get; set; }

    public int? Crscenterref { get; set; }

    public int? Crsprojectref { get; set; }

    /// <summary>
    /// Prcurr and Prprice sit beside Price, and no conversion between them runs in this class.
    /// </summary>
    public short? Prcurr { get; set; }

    public double? Prprice { get; set; }

    public int? Variantref { get; set; }

    public short? Meetwithstock { get; set; }

    public short? Fichetype { get; set; }

    /// <summary>
    /// Guid is a string?, so in-memory equality is an ordinal comparison that treats letter case as
    /// significant.
    /// </summary>
    public string? Guid { get; set; }

    public short? Prodordtyp { get; set; }

    public short? Bomtype { get; set; }

    public int? Prclistref { get; set; }

    /// <summary>
    /// Frclineref, like the other int? fields ending in ref, keeps null and 0 as distinct values
    /// when stored.
    /// </summary>
    public int? Frclineref { get; set; }
}
