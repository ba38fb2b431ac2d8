/*
 * Maps a single table row to a plain EF Core entity made only of auto-properties, keyed by the
 * non-nullable int Logicalref. It declares no navigation properties, methods or validation, so
 * values such as Clientref, Salesmanref or Projectref are bare int? numbers that callers must
 * resolve with their own queries or joins. Every property other than the key is nullable, so any
 * column can arrive as null and readers must check before doing arithmetic or formatting.
 */
using System;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ManagementDataAccess.Models;

public class LgOrfiche
{
    /// <summary>
    /// [Key] makes Logicalref the primary key. As a non-nullable int it is 0 on a newly constructed
    /// object, and with an int key EF Core by convention treats 0 as not yet set and expects the
    /// database to generate the value on insert, unless the model is configured otherwise.
    /// </summary>
    [Key]
    public int Logicalref { get; set; }

    public short? Trcode { get; set; }

    public string? Ficheno { get; set; }

    public DateTime? Date { get; set; }

    /// <summary>
    /// Time is an int? kept apart from Date, and nothing here combines the two into one value.
    /// </summary>
    public int? Time { get; set; }

    public string? Docode { get; set; }

    public string? Specode { get; set; }

    public string? Cyphcode { get; set; }

    public int? Clientref { get; set; }

    public int? Recvref { get; set; }

    public int? Accountref { get; set; }

    public int? Centerref { get; set; }

    public short? Sourceindex { get; set; }

    public short? Sourcecostgrp { get; set; }

    public short? Updcurr { get; set; }

    public double? Adddiscounts { get; set; }

    public double? Totaldiscounts { get; set; }

    public double? Totaldiscounted { get; set; }

    public double? Addexpenses { get; set; }

    public double? Totalexpenses { get; set; }

    public double? Totalpromotions { get; set; }

    public double? Totalvat { get; set; }

    public double? Grosstotal { get; set; }

    /// <summary>
    /// The totals are independent double? values, and the class computes none of them from the
    /// others. Lifted arithmetic propagates null, so Grosstotal + Totalvat with Totalvat null
    /// yields null rather than Grosstotal; use ?? 0 where a missing total should count as zero.
    /// </summary>
    public double? Nettotal { get; set; }

    public double? Reportrate { get; set; }

    public double? Reportnet { get; set; }

    /// <summary>
    /// Genexp1 to Genexp6 are six fixed string slots, one column each, not a collection; a seventh
    /// would need a new property and column.
    /// </summary>
    public string? Genexp1 { get; set; }

    public string? Genexp2 { get; set; }

    public string? Genexp3 { get; set; }

    public string? Genexp4 { get; set; }

    public string? Genexp5 { get; set; }

    public string? Genexp6 { get; set; }

    public int? Extenref { get; set; }

    public int? Paydefref { get; set; }

    /// <summary>
    /// Printcnt is a short?, so applying ++ to it leaves null as null, and in an unchecked context
    /// 32767 + 1 wraps to -32768.
    /// </summary>
    public short? Printcnt { get; set; }

    public short? Branch { get; set; }

    public short? Department { get; set; }

    public short? Status { get; set; }

    public short? CapiblockCreatedby { get; set; }

    /// <summary>
    /// CapiblockCreadeddate is a DateTime?, while CapiblockCreatedhour, CapiblockCreatedmin and
    /// CapiblockCreatedsec are separate short? values; nothing in the class joins them or keeps
    /// them consistent with the date's own time component, and the Capiblock modified group below
    /// works the same way.
    /// </summary>
    public DateTime? CapiblockCreadeddate { get; set; }

    public short? CapiblockCreatedhour { get; set; }

    public short? CapiblockCreatedmin { get; set; }

    public short? CapiblockCreatedsec { get; set; }

    public short? CapiblockModifiedby { get; set; }

    public DateTime? CapiblockModifieddate { get; set; }

    public short? CapiblockModifiedhour { get; set; }

    public short? CapiblockModifiedmin { get; set; }

    public short? CapiblockModifiedsec { get; set; }

    public int? Salesmanref { get; set; }

    public string? Shptypcod { get; set; }

    public string? Shpagncod { get; set; }

    public short? Genexctyp { get; set; }

    public short? Lineexctyp { get; set; }

    public string? Tradinggrp { get; set; }

    public short? Textinc { get; set; }

    public short? Siteid { get; set; }

    public short? Recstatus { get; set; }

    public int? Orglogicref { get; set; }

    public short? Factorynr { get; set; }

    public int? Wfstatus { get; set; }

    public int? Shipinforef { get; set; }

    public string? Custordno { get; set; }

    public short? Sendcnt { get; set; }

    public short? Dlvclient { get; set; }

    public string? Doctrackingnr { get; set; }

    /// <summary>
    /// Cancelled is a short?, not a bool, so it can hold null or any value from -32768 to 32767;
    /// the class itself does not restrict it.
    /// </summary>
    public short? Cancelled { get; set; }

    public string? Orglogoid { get; set; }

    public int? Offerref { get; set; }

    public int? Offaltref { get; set; }

    public short? Typ { get; set; }

    public short? Altnr { get; set; }

    public double? Advancepaym { get; set; }

    public short? Trcurr { get; set; }

    public double? Trrate { get; set; }

    public double? Trnet { get; set; }

    public short? Paymenttype { get; set; }

    public short? Onlyonepayline { get; set; }

    public short? Opstat { get; set; }

    public short? Withpaytrans { get; set; }

    public int? Projectref { get; set; }

    public int? Wflowcrdref { get; set; }

    public short? Updtrcurr { get; set; }

    public short? Affectcollatrl { get; set; }

    /// <summary>
    /// Pofferbegdt and Pofferenddt are independent DateTime? values, and no check here keeps the
    /// first at or before the second.
    /// </summary>
    public DateTime? Pofferbegdt { get; set; }

    public DateTime? Pofferenddt { get; set; }

    public string? Revisnr { get; set; }

    public short? Lastrevision { get; set; }

    public short? Checkamount { get; set; }

    public int? Slsopprref { get; set; }

    public int? Slsactref { get; set; }

    public int? Slscustref { get; set; }

    public short? Affectrisk { get; set; }

    public double? Totaladdtax { get; set; }

    public double? Totalexaddtax { get; set; }

    public short? Approve { get; set; }

    public DateTime? Approvedate { get; set; }

    public short? Checkprice { get; set; }

    public short? Transferwithpay { get; set; }

    public int? Fcstatusref { get; set; }

    public short? Checktotal { get; set; }

    /// <summary>
    /// Guid is a string? property, so inside this class a bare Guid names this property rather than
    /// System.Guid; code added here that needs the type must write System.Guid in full.
    /// </summary>
    public string? Guid { get; set; }

    public short? Cantcrededuct { get; set; }

    public short? Deductionpart1 { get; set; }

    public short? Deductionpart2 { get; set; }

    public string? Globalid { get; set; }

    public short? Defaultfiche { get; set; }

    public int? Leasingref { get; set; }

    public string? Campaigncode { get; set; }

    public double? Addexpensesvat { get; set; }

    public double? Totalexpensesvat { get; set; }

    public short? Devir { get; set; }

    public DateTime? Printdate { get; set; }

    public string? Deliverycode { get; set; }

    public short? Einvoicetyp { get; set; }

    public short? Einvoice { get; set; }

    public int? Publicbnaccref { get; set; }

    public short? Accepteinvpublic { get; set; }

    public short? Insteadofdesp { get; set; }

    public string? Vatexceptcode { get; set; }

    public string? Vatexceptreason { get; set; }

    public string? Ataxexceptcode { get; set; }

    public string? Ataxexceptreason { get; set; }

    public short? Taxfreechx { get; set; }

    public DateTime? Orgdate { get; set; }

    public short? Actrenting { get; set; }

    public double? Adddiscountsvat { get; set; }

    public int? Notifycrdref { get; set; }

    public short? Payertype { get; set; }

    public string? Payerid { get; set; }

    public double? Cmshippedamount { get; set; }

    public double? Cmtotal { get; set; }

    public double? Cmshippedtotal { get; set; }

    public double? Cmprice { get; set; }

    public double? Cmpaymenttotal { get; set; }

    public double? Cmamount { get; set; }

    /// <summary>
    /// Cmbegdate and Cmenddate are independent DateTime? values, and no ordering between them is
    /// enforced.
    /// </summary>
    public DateTime? Cmbegdate { get; set; }

    public short? Commitment { get; set; }

    public DateTime? Cmenddate { get; set; }

    public short? Cmtype { get; set; }

    public string? Cmexp { get; set; }
}
