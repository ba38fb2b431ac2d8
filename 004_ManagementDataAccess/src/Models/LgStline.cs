/*
 * Holds one stock-line row as a flat set of public auto-properties with no behavior: nothing is
 * validated, computed or linked between properties, so every value read is exactly the value last
 * assigned or loaded. Logicalref is the single non-nullable member and carries the [Key] attribute
 * from System.ComponentModel.DataAnnotations, which marks it as the identity for any framework
 * that reads those attributes. Every other property is nullable, so a missing value stays null
 * instead of becoming 0, empty or DateTime.MinValue. References to other records appear only as
 * int? numbers, never as navigation objects, so following one needs a separate lookup by that
 * number.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace ManagementDataAccess.Models;

/// <summary>
/// A plain mutable class with an implicit public parameterless constructor; a new instance has
/// Logicalref 0 and every other property null until something sets it.
/// </summary>
public class LgStline
{
    /// <summary>
    /// This is the only key member and the only value type without a ?. Because int defaults to 0,
    /// an instance that was never loaded or assigned cannot be told apart by key from one whose
    /// stored key is 0.
    /// </summary>
    [Key]
    public int Logicalref { get; set; }

    /// <summary>
    /// Numeric reference fields such as this one are plain int? values with no foreign-key
    /// attribute, so nothing in this class checks that the referenced row exists. Null and 0 are
    /// distinct states that a reader must handle separately.
    /// </summary>
    public int? Stockref { get; set; }

    /// <summary>
    /// Code-like fields are short?, not enums or bool, so any value from -32768 to 32767 can
    /// arrive. Switch statements over them should keep a default branch and treat null apart from
    /// 0.
    /// </summary>
    public short? Linetype { get; set; }

    public int? Prevlineref { get; set; }

    public short? Prevlineno { get; set; }

    public short? Detline { get; set; }

    public short? Trcode { get; set; }

    /// <summary>
    /// Date (DateTime?) and Ftime (int?) are separate properties, and this class never combines
    /// them or keeps one in step with the other.
    /// </summary>
    public DateTime? Date { get; set; }

    public int? Ftime { get; set; }

    public short? Globtrans { get; set; }

    public short? Calctype { get; set; }

    public int? Prodorderref { get; set; }

    public short? Sourcetype { get; set; }

    public short? Sourceindex { get; set; }

    public short? Sourcecostgrp { get; set; }

    public int? Sourcewsref { get; set; }

    public int? Sourcepolnref { get; set; }

    public short? Desttype { get; set; }

    public short? Destindex { get; set; }

    public short? Destcostgrp { get; set; }

    public int? Destwsref { get; set; }

    public int? Destpolnref { get; set; }

    public short? Factorynr { get; set; }

    public short? Iocode { get; set; }

    public int? Stficheref { get; set; }

    public short? Stfichelnno { get; set; }

    public int? Invoiceref { get; set; }

    public short? Invoicelnno { get; set; }

    public int? Clientref { get; set; }

    public int? Ordtransref { get; set; }

    public int? Ordficheref { get; set; }

    public int? Centerref { get; set; }

    public int? Accountref { get; set; }

    public int? Vataccref { get; set; }

    public int? Vatcenterref { get; set; }

    public int? Praccref { get; set; }

    public int? Prcenterref { get; set; }

    public int? Prvataccref { get; set; }

    public int? Prvatcenref { get; set; }

    public int? Promref { get; set; }

    public int? Paydefref { get; set; }

    public string? Specode { get; set; }

    public string? Delvrycode { get; set; }

    /// <summary>
    /// Amount, Price and Total are independent double? values, and Total is not derived here:
    /// setting Amount to 3 and Price to 10 leaves Total as it was, not 30. C# lifted arithmetic
    /// returns null if any operand is null, so Amount 3 * Price null gives null; use
    /// GetValueOrDefault() where 0 is wanted.
    /// </summary>
    public double? Amount { get; set; }

    public double? Price { get; set; }

    public double? Total { get; set; }

    public short? Prcurr { get; set; }

    public double? Prprice { get; set; }

    public short? Trcurr { get; set; }

    /// <summary>
    /// Rates are double?, so any conversion multiplies binary floating-point values. For example,
    /// 0.1 * 3 yields 0.30000000000000004, so == comparisons on such results can fail.
    /// </summary>
    public double? Trrate { get; set; }

    public double? Reportrate { get; set; }

    public double? Distcost { get; set; }

    public double? Distdisc { get; set; }

    public double? Distexp { get; set; }

    public double? Distprom { get; set; }

    public double? Discper { get; set; }

    public string? Lineexp { get; set; }

    public int? Uomref { get; set; }

    public int? Usref { get; set; }

    /// <summary>
    /// Uinfo1 to Uinfo8 are eight separate numbered properties rather than an array, so code that
    /// loops over them must name each one. A null in one slot says nothing about the others.
    /// </summary>
    public double? Uinfo1 { get; set; }

    public double? Uinfo2 { get; set; }

    public double? Uinfo3 { get; set; }

    public double? Uinfo4 { get; set; }

    public double? Uinfo5 { get; set; }

    public double? Uinfo6 { get; set; }

    public double? Uinfo7 { get; set; }

    public double? Uinfo8 { get; set; }

    public double? Plnamount { get; set; }

    public short? Vatinc { get; set; }

    /// <summary>
    /// Vat, Vatamnt and Vatmatrah sit side by side with no relation enforced; none is computed from
    /// the others here, so changing one leaves the rest as they were.
    /// </summary>
    public double? Vat { get; set; }

    public double? Vatamnt { get; set; }

    public double? Vatmatrah { get; set; }

    public int? Billeditem { get; set; }

    public short? Billed { get; set; }

    public short? Cpstflag { get; set; }

    public short? Retcosttype { get; set; }

    public int? Sourcelink { get; set; }

    public double? Retcost { get; set; }

    public double? Retcostcurr { get; set; }

    public double? Outcost { get; set; }

    public double? Outcostcurr { get; set; }

    public double? Retamount { get; set; }

    public int? Faregref { get; set; }

    public short? Faattrib { get; set; }

    /// <summary>
    /// Stored as short?, not bool. A test like Cancelled == 1 is false both for null and for every
    /// other number, so code reading it must decide how those cases count.
    /// </summary>
    public short? Cancelled { get; set; }

    public double? Linenet { get; set; }

    public double? Distaddexp { get; set; }

    public int? Fadaccref { get; set; }

    public int? Fadcenterref { get; set; }

    public int? Faraccref { get; set; }

    public int? Farcenterref { get; set; }

    public double? Diffprice { get; set; }

    public double? Diffprcost { get; set; }

    public short? Decprdiff { get; set; }

    public short? Lprodstat { get; set; }

    public double? Prdexptotal { get; set; }

    public double? Diffrepprice { get; set; }

    public double? Diffprcrcost { get; set; }

    public int? Salesmanref { get; set; }

    public int? Faplaccref { get; set; }

    public int? Faplcenterref { get; set; }

    public string? Outputidcode { get; set; }

    public int? Dref { get; set; }

    public double? Costrate { get; set; }

    public short? Xpriceupd { get; set; }

    public double? Xprice { get; set; }

    public double? Xreprate { get; set; }

    public double? Distcoef { get; set; }

    public short? Transqcok { get; set; }

    public short? Siteid { get; set; }

    public short? Recstatus { get; set; }

    public int? Orglogicref { get; set; }

    public int? Wfstatus { get; set; }

    public int? Polineref { get; set; }

    public int? Plnsttransref { get; set; }

    public short? Netdiscflag { get; set; }

    public double? Netdiscperc { get; set; }

    public double? Netdiscamnt { get; set; }

    public double? Vatcalcdiff { get; set; }

    public int? Conditionref { get; set; }

    public int? Distorderref { get; set; }

    public int? Distordlineref { get; set; }

    /// <summary>
    /// Campaignrefs1 to Campaignrefs5 form five fixed slots. Nothing here records how many are in
    /// use, so each slot must be checked for null on its own.
    /// </summary>
    public int? Campaignrefs1 { get; set; }

    public int? Campaignrefs2 { get; set; }

    public int? Campaignrefs3 { get; set; }

    public int? Campaignrefs4 { get; set; }

    public int? Campaignrefs5 { get; set; }

    /// <summary>
    /// Pointcampref and Camppoint are single-value properties next to the numbered Pointcamprefs1-4
    /// and Camppoints1-4 below. The class keeps them apart and copies nothing between them.
    /// </summary>
    public int? Pointcampref { get; set; }

    public double? Camppoint { get; set; }

    public int? Promclasitemref { get; set; }

    public int? Cmpglineref { get; set; }

    public int? Plnsttranspernr { get; set; }

    public double? Pordclsplnamnt { get; set; }

    public double? Vendcomm { get; set; }

    public double? Previousoutcost { get; set; }

    public int? Costofsaleaccref { get; set; }

    public int? Purchaccref { get; set; }

    public int? Costofsalecntref { get; set; }

    public int? Purchcentref { get; set; }

    public double? Prevoutcostcurr { get; set; }

    public double? Abvatamount { get; set; }

    public int? Abvatstatus { get; set; }

    public double? Prrate { get; set; }

    public double? Addtaxrate { get; set; }

    public double? Addtaxconvfact { get; set; }

    public double? Addtaxamount { get; set; }

    public double? Addtaxprcost { get; set; }

    public double? Addtaxretcost { get; set; }

    public double? Addtaxretcostcurr { get; set; }

    public double? Grossuinfo1 { get; set; }

    public double? Grossuinfo2 { get; set; }

    public double? Addtaxprcostcurr { get; set; }

    public int? Addtaxaccref { get; set; }

    public int? Addtaxcenterref { get; set; }

    public short? Addtaxamntisupd { get; set; }

    public double? Infidx { get; set; }

    public int? Addtaxcosaccref { get; set; }

    public int? Addtaxcoscntref { get; set; }

    public double? Previousataxprcost { get; set; }

    public double? Prevataxprcostcurr { get; set; }

    public double? Prdordtotcoef { get; set; }

    public double? Dempeggedamnt { get; set; }

    public double? Stdunitcost { get; set; }

    public double? Stdrpunitcost { get; set; }

    public int? Costdiffaccref { get; set; }

    public int? Costdiffcenref { get; set; }

    public short? Textinc { get; set; }

    public double? Addtaxdiscamount { get; set; }

    public string? Orglogoid { get; set; }

    public string? Eximficheno { get; set; }

    public short? Eximfctype { get; set; }

    public short? Transexpline { get; set; }

    public short? Insexpline { get; set; }

    public int? Eximwhfcref { get; set; }

    public int? Eximwhlnref { get; set; }

    public int? Eximfileref { get; set; }

    public short? Eximprocnr { get; set; }

    public short? Eisrvdsttyp { get; set; }

    public int? Mainstlnref { get; set; }

    public short? Madeofshred { get; set; }

    public short? Fromordwithpay { get; set; }

    public int? Projectref { get; set; }

    public short? Status { get; set; }

    public short? Doreserve { get; set; }

    /// <summary>
    /// The four Pointcamprefs slots match Camppoints1-4 and Cmpglinerefs1-4 only by suffix. Nothing
    /// ties them together, so updating one slot without its partners leaves them mismatched.
    /// </summary>
    public int? Pointcamprefs1 { get; set; }

    public int? Pointcamprefs2 { get; set; }

    public int? Pointcamprefs3 { get; set; }

    public int? Pointcamprefs4 { get; set; }

    public double? Camppoints1 { get; set; }

    public double? Camppoints2 { get; set; }

    public double? Camppoints3 { get; set; }

    public double? Camppoints4 { get; set; }

    public int? Cmpglinerefs1 { get; set; }

    public int? Cmpglinerefs2 { get; set; }

    public int? Cmpglinerefs3 { get; set; }

    public int? Cmpglinerefs4 { get; set; }

    public int? Prclistref { get; set; }

    public short? Pordsymoutln { get; set; }

    /// <summary>
    /// Month and Year are separate short? values that are not derived from Date. A row can
    /// therefore hold a Date in one month while Month and Year point at another, unless the writer
    /// keeps them in step.
    /// </summary>
    public short? Month { get; set; }

    public short? Year { get; set; }

    public double? Exaddtaxrate { get; set; }

    public double? Exaddtaxconvf { get; set; }

    public int? Exaddtaxaref { get; set; }

    public int? Exaddtaxcref { get; set; }

    public int? Othraddtaxaref { get; set; }

    public int? Othraddtaxcref { get; set; }

    public double? Exaddtaxamnt { get; set; }

    public short? Affectcollatrl { get; set; }

    public short? Altpromflag { get; set; }

    public short? Eidistflnnr { get; set; }

    public short? Eximtype { get; set; }

    public int? Variantref { get; set; }

    public short? Candeduct { get; set; }

    public double? Outremamnt { get; set; }

    public double? Outremcost { get; set; }

    public double? Outremcostcurr { get; set; }

    public int? Reflvataccref { get; set; }

    public int? Reflvatothaccref { get; set; }

    public int? Parentlnref { get; set; }

    public short? Affectrisk { get; set; }

    public short? Ineffectivecost { get; set; }

    public double? Addtaxvatmatrah { get; set; }

    public int? Reflaccref { get; set; }

    public int? Reflothaccref { get; set; }

    public int? Camppaydefref { get; set; }

    public DateTime? Faregbinddate { get; set; }

    public int? Reltranslnref { get; set; }

    public short? Fromtransfer { get; set; }

    public double? Costdistprice { get; set; }

    public double? Costdistrepprice { get; set; }

    /// <summary>
    /// The ufrs properties from here on repeat names of earlier ones, such as Outcostufrs beside
    /// Outcost. They are stored independently, so writing one never updates its counterpart.
    /// </summary>
    public double? Diffpriceufrs { get; set; }

    public double? Diffreppriceufrs { get; set; }

    public double? Outcostufrs { get; set; }

    public double? Outcostcurrufrs { get; set; }

    public double? Diffprcostufrs { get; set; }

    public double? Diffprcrcostufrs { get; set; }

    public double? Retcostufrs { get; set; }

    public double? Retcostcurrufrs { get; set; }

    public double? Outremcostufrs { get; set; }

    public double? Outremcostcurrufrs { get; set; }

    public double? Infidxufrs { get; set; }

    public double? Adjpriceufrs { get; set; }

    public double? Adjreppriceufrs { get; set; }

    public double? Adjprcostufrs { get; set; }

    public double? Adjprcrcostufrs { get; set; }

    public double? Costdistpriceufrs { get; set; }

    public double? Costdistreppriceufrs { get; set; }

    public int? Purchaccrefufrs { get; set; }

    public int? Purchcentrefufrs { get; set; }

    public int? Cosaccrefufrs { get; set; }

    public int? Coscntrefufrs { get; set; }

    public double? Proutcostufrsdiff { get; set; }

    public double? Proutcostcrufrsdiff { get; set; }

    public short? Underdeductlimit { get; set; }

    /// <summary>
    /// Globalid and Guid are plain string? values, not System.Guid. The == operator on them
    /// compares ordinally and case-sensitively, so the same identifier in upper and lower case
    /// counts as different.
    /// </summary>
    public string? Globalid { get; set; }

    public short? Deductionpart1 { get; set; }

    public short? Deductionpart2 { get; set; }

    public string? Guid { get; set; }

    public string? Specode2 { get; set; }

    public int? Offerref { get; set; }

    public int? Offtransref { get; set; }

    public string? Vatexceptreason { get; set; }

    public string? Plndefserilotno { get; set; }

    public double? Plnunrsrvamount { get; set; }

    public double? Pordclsplnunrsrvamnt { get; set; }

    public short? Lprodrsrvstat { get; set; }

    public short? Falinktype { get; set; }

    public string? Deductcode { get; set; }

    public short? Updthisline { get; set; }

    public string? Vatexceptcode { get; set; }

    public string? Porderficheno { get; set; }

    public int? Qprodfcref { get; set; }

    public int? Reltransfcref { get; set; }

    public string? Ataxexceptreason { get; set; }

    public string? Ataxexceptcode { get; set; }

    public short? Prodordertyp { get; set; }

    public int? Subcontorderref { get; set; }

    public short? Qprodfctyp { get; set; }

    public short? Prdordslplnreserve { get; set; }

    public DateTime? Infdate { get; set; }

    public short? Deststatus { get; set; }

    public int? Regtypref { get; set; }

    public int? Faprofitaccref { get; set; }

    public int? Faprofitcentref { get; set; }

    public int? Falossaccref { get; set; }

    public int? Falosscentref { get; set; }

    public string? Cpacode { get; set; }

    public string? Gtipcode { get; set; }

    public int? Publiccountryref { get; set; }

    public short? Qproditemtype { get; set; }

    public short? Futmonthcnt { get; set; }

    /// <summary>
    /// Futmonthbegdate is an int?, while Futmonthenddate and Futmonthbegdate1 are DateTime?. This
    /// class gives no conversion between them, so code that reads both must convert explicitly.
    /// </summary>
    public int? Futmonthbegdate { get; set; }

    public int? Qctransferref { get; set; }

    public double? Qctransferamnt { get; set; }

    public DateTime? Futmonthenddate { get; set; }

    public int? Kkegaccref { get; set; }

    public int? Kkegcentref { get; set; }

    public int? Mntorderfref { get; set; }

    public double? Fakkegamount { get; set; }

    public short? Middlemanexptyp { get; set; }

    public int? Expraccref { get; set; }

    public int? Exprcntrref { get; set; }

    public int? Kkegvataccref { get; set; }

    public int? Kkegvatcentref { get; set; }

    public string? Markingtagno { get; set; }

    public string? Owner { get; set; }

    public string? Tcktaxnr { get; set; }

    public DateTime? Futmonthbegdate1 { get; set; }

    public int? Addtaxvataccref { get; set; }

    public int? Addtaxvatcenref { get; set; }

    public short? Expdays { get; set; }

    public short? Fromintegtype { get; set; }

    public int? Fromintegref { get; set; }

    /// <summary>
    /// The four Cancelledinvref properties are declared in the order 2, 1, 4, 3. Address them by
    /// name, since their position in the class does not follow the number.
    /// </summary>
    public int? Cancelledinvref2 { get; set; }

    public int? Cancelledinvref1 { get; set; }

    public int? Cancelledinvref4 { get; set; }

    public int? Cancelledinvref3 { get; set; }

    /// <summary>
    /// Qctransferref2 and Qctransferamnt2 repeat the Qctransferref and Qctransferamnt pair above as
    /// a second, independent slot.
    /// </summary>
    public int? Qctransferref2 { get; set; }

    public double? Qctransferamnt2 { get; set; }

    public short? Itmdisc { get; set; }

    public int? Taxfreeaccref { get; set; }

    public int? Taxfreecntrref { get; set; }

    /// <summary>
    /// Like the other short? fields, this last member accepts null or any value in the short range,
    /// with no check in the class.
    /// </summary>
    public short? Eisrvdstaddtaxinc { get; set; }
}
