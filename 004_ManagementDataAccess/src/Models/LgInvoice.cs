/*
 * Holds one row as a plain mutable object for Entity Framework Core, with many auto-properties and
 * no methods, constructor or navigation properties. Logicalref is the only non-nullable property,
 * so every amount, flag, date and text value may be null and must be checked before arithmetic.
 * Totals such as Grosstotal, Nettotal and Totalvat are stored values, not computed here. Changing
 * a discount or expense field leaves those totals unchanged until the caller recalculates them.
 * Links to other rows are int? fields, so loading related data needs explicit joins.
 */
using System;
using Microsoft.EntityFrameworkCore;

namespace ManagementDataAccess.Models;

public class LgInvoice
{
    public int Logicalref { get; set; }

    public short? Grpcode { get; set; }

    /// <summary>
    /// Grpcode and Trcode are short? codes with no meaning defined in this class, so filters on
    /// them compare raw numbers.
    /// </summary>
    public short? Trcode { get; set; }

    public string? Ficheno { get; set; }

    /// <summary>
    /// Date is a DateTime? and Time a separate int?, and the two are not combined here.
    /// </summary>
    public DateTime? Date { get; set; }

    public int? Time { get; set; }

    public string? Docode { get; set; }

    public string? Specode { get; set; }

    public string? Cyphcode { get; set; }

    public int? Clientref { get; set; }

    public int? Recvref { get; set; }

    public int? Centerref { get; set; }

    public int? Accountref { get; set; }

    public short? Sourceindex { get; set; }

    public short? Sourcecostgrp { get; set; }

    public short? Cancelled { get; set; }

    public short? Accounted { get; set; }

    public short? Paidincash { get; set; }

    public short? Fromkasa { get; set; }

    public short? Entegset { get; set; }

    /// <summary>
    /// Each discount, expense, promotion and VAT figure is its own double?. In C#, adding nullables
    /// yields null if either side is null: Grosstotal 100 plus a null Totalvat gives null, not 100.
    /// Use GetValueOrDefault or ?? 0 when summing these fields.
    /// </summary>
    public double? Vat { get; set; }

    public double? Adddiscounts { get; set; }

    public double? Totaldiscounts { get; set; }

    public double? Totaldiscounted { get; set; }

    public double? Addexpenses { get; set; }

    public double? Totalexpenses { get; set; }

    public double? Distexpense { get; set; }

    public double? Totaldepozito { get; set; }

    public double? Totalpromotions { get; set; }

    public double? Vatincgross { get; set; }

    public double? Totalvat { get; set; }

    /// <summary>
    /// Grosstotal and Nettotal are not derived from the fields above inside this class, and
    /// updating one does not touch the other.
    /// </summary>
    public double? Grosstotal { get; set; }

    public double? Nettotal { get; set; }

    /// <summary>
    /// Genexp1 to Genexp6 are six independent text properties rather than a collection.
    /// </summary>
    public string? Genexp1 { get; set; }

    public string? Genexp2 { get; set; }

    public string? Genexp3 { get; set; }

    public string? Genexp4 { get; set; }

    public string? Genexp5 { get; set; }

    public string? Genexp6 { get; set; }

    public double? Interestapp { get; set; }

    /// <summary>
    /// Trcurr, Trrate and Trnet sit next to Reportrate and Reportnet, and no conversion between
    /// them runs in this class.
    /// </summary>
    public short? Trcurr { get; set; }

    public double? Trrate { get; set; }

    public double? Trnet { get; set; }

    public double? Reportrate { get; set; }

    public double? Reportnet { get; set; }

    public short? Onlyonepayline { get; set; }

    public int? Kastransref { get; set; }

    public int? Paydefref { get; set; }

    public short? Printcnt { get; set; }

    public short? Gvatinc { get; set; }

    public short? Branch { get; set; }

    public short? Department { get; set; }

    public int? Accficheref { get; set; }

    public int? Addexpaccref { get; set; }

    public int? Addexpcentref { get; set; }

    public short? Decprdiff { get; set; }

    /// <summary>
    /// The creation and modification stamps each split a DateTime? date from short? hour, minute
    /// and second fields. A full moment needs the date plus all three parts, and each may be null
    /// on its own.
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

    public int? Salesmanref { get; set; }

    public short? Cancelledacc { get; set; }

    public string? Shptypcod { get; set; }

    public string? Shpagncod { get; set; }

    public string? Tracknr { get; set; }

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

    public int? Distorderref { get; set; }

    public short? Sendcnt { get; set; }

    public short? Dlvclient { get; set; }

    public int? Costofsalefcref { get; set; }

    public short? Opstat { get; set; }

    public string? Doctrackingnr { get; set; }

    public double? Totaladdtax { get; set; }

    public short? Paymenttype { get; set; }

    public double? Infidx { get; set; }

    public short? Accountedcnt { get; set; }

    public string? Orglogoid { get; set; }

    public short? Fromexim { get; set; }

    public string? Frgtypcod { get; set; }

    public short? Eximfctype { get; set; }

    public short? Fromordwithpay { get; set; }

    public int? Projectref { get; set; }

    public int? Wflowcrdref { get; set; }

    /// <summary>
    /// Status is a short? separate from Estatus further down, and the class keeps no link between
    /// the two.
    /// </summary>
    public short? Status { get; set; }

    public short? Deductionpart1 { get; set; }

    public short? Deductionpart2 { get; set; }

    public double? Totalexaddtax { get; set; }

    public short? Exaccounted { get; set; }

    public short? Frombank { get; set; }

    public int? Bntransref { get; set; }

    public short? Affectcollatrl { get; set; }

    public short? Grpfirmtrans { get; set; }

    public short? Affectrisk { get; set; }

    public short? Controlinfo { get; set; }

    public short? Postransferinfo { get; set; }

    public short? Taxfreechx { get; set; }

    /// <summary>
    /// Passportno and the card numbers are plain string? properties. Creditcardno and Creditcardnum
    /// are two distinct properties, and no code here keeps them in step.
    /// </summary>
    public string? Passportno { get; set; }

    public string? Creditcardno { get; set; }

    public short? Ineffectivecost { get; set; }

    public short? Reflected { get; set; }

    public int? Reflaccficheref { get; set; }

    public short? Cancelledreflacc { get; set; }

    public string? Creditcardnum { get; set; }

    public short? Approve { get; set; }

    public DateTime? Approvedate { get; set; }

    public short? Cantcrededuct { get; set; }

    public short? Entrust { get; set; }

    public DateTime? Docdate { get; set; }

    public short? Einvoice { get; set; }

    public short? Profileid { get; set; }

    /// <summary>
    /// Guid and, further down, Globalid are both string? and independent of each other. In-memory
    /// comparisons of either are ordinal and case-sensitive.
    /// </summary>
    public string? Guid { get; set; }

    /// <summary>
    /// Estatus, Estartdate, Eenddate, Edescription, Eduration and Edurationtype are separate
    /// fields. Eduration is a double? while Edurationtype is a short?, and nothing here converts
    /// between them.
    /// </summary>
    public short? Estatus { get; set; }

    public DateTime? Estartdate { get; set; }

    public DateTime? Eenddate { get; set; }

    public string? Edescription { get; set; }

    public double? Eduration { get; set; }

    public short? Edurationtype { get; set; }

    public short? Devir { get; set; }

    public double? Distadjpriceufrs { get; set; }

    public int? Cosfcrefufrs { get; set; }

    public string? Globalid { get; set; }

    public double? Totalservices { get; set; }

    public short? Fromleasing { get; set; }

    public string? Cancelexp { get; set; }

    public string? Undoexp { get; set; }

    public string? Vatexceptreason { get; set; }

    public string? Campaigncode { get; set; }

    public short? Canceldespsinv { get; set; }

    public short? Fromexchdiff { get; set; }

    public short? Eximvat { get; set; }

    public string? Serialcode { get; set; }

    public short? Appcldeductlim { get; set; }

    public short? Einvoicetyp { get; set; }

    public string? Vatexceptcode { get; set; }

    public int? Offerref { get; set; }

    public string? Ataxexceptreason { get; set; }

    public string? Ataxexceptcode { get; set; }

    public short? Fromstaffotherex { get; set; }

    public short? Nocalculate { get; set; }

    public short? Insteadofdesp { get; set; }

    public short? Okcfiche { get; set; }

    /// <summary>
    /// Canceldate is a DateTime? separate from the short? Cancelled flag, so either can be set
    /// without the other.
    /// </summary>
    public DateTime? Canceldate { get; set; }

    public string? Frgtypdesc { get; set; }

    public int? Markref { get; set; }

    public DateTime? Printdate { get; set; }

    public string? Delivercode { get; set; }

    public short? Accepteinvpublic { get; set; }

    public int? Publicbnaccref { get; set; }

    public string? Typecode { get; set; }

    public short? Futmnthyrexpinc { get; set; }

    public short? Docdetail { get; set; }

    public short? Calcaddtaxvatsep { get; set; }

    /// <summary>
    /// Esenddate is another DateTime?, separate from Estartdate and Eenddate above and not derived
    /// from them.
    /// </summary>
    public DateTime? Esenddate { get; set; }

    public short? Electdoc { get; set; }

    public int? Notifycrdref { get; set; }

    public int? Gibaccficheref { get; set; }

    public short? Fromintegtype { get; set; }

    public short? Eprintcnt { get; set; }

    public int? Clnotreflaaccref { get; set; }

    public int? Clnotreflacntrref { get; set; }

    public string? Rightofreturntyp { get; set; }

    public int? Cosfcrefinfl { get; set; }

    /// <summary>
    /// Ordfichecmref, like the other int? fields ending in ref, has no navigation property, and
    /// null stays distinct from 0 when stored.
    /// </summary>
    public int? Ordfichecmref { get; set; }
}
