/*
 * Holds one transaction-line row as a plain property bag: nullable int references such as
 * Stficheref, Sttransref and Itemref, double quantities and costs, and short codes. Nothing in the
 * class relates the amounts to one another or checks the references, so any consistency between
 * them is kept by whatever fills or reads it.
 */
#pragma warning disable CS1591
namespace ManagementDataAccess.Models;

public class LgSltrans
{
    public int Logicalref { get; set; }

    public int? Stficheref { get; set; }

    public int? Sttransref { get; set; }

    public int? Intransref { get; set; }

    public int? Insltransref { get; set; }

    /// <summary>
    /// Inslamount, Amount, Mainamount and Remamount are double?, so quantities like 0.1 + 0.2 come
    /// out as 0.30000000000000004; sums and equality tests need a tolerance.
    /// </summary>
    public double? Inslamount { get; set; }

    public short? Linenr { get; set; }

    public int? Itemref { get; set; }

    public DateTime? Date { get; set; }

    public short? Iocode { get; set; }

    public short? Invenno { get; set; }

    public short? Fichetype { get; set; }

    public short? Sltype { get; set; }

    public int? Slref { get; set; }

    public int? Locref { get; set; }

    public double? Mainamount { get; set; }

    public int? Uomref { get; set; }

    public double? Amount { get; set; }

    public double? Remamount { get; set; }

    public double? Remlnunitamnt { get; set; }

    /// <summary>
    /// Uinfo1 to Uinfo8 are eight independent properties, not an array, so iterating them means
    /// naming each one.
    /// </summary>
    public double? Uinfo1 { get; set; }

    public double? Uinfo2 { get; set; }

    public double? Uinfo3 { get; set; }

    public double? Uinfo4 { get; set; }

    public double? Uinfo5 { get; set; }

    public double? Uinfo6 { get; set; }

    public double? Uinfo7 { get; set; }

    public double? Uinfo8 { get; set; }

    public DateTime? Expdate { get; set; }

    public short? Ratescore { get; set; }

    public short? Cancelled { get; set; }

    public double? Outcost { get; set; }

    public double? Outcostcurr { get; set; }

    public double? Diffprcost { get; set; }

    public double? Diffprcostcurr { get; set; }

    public short? Seriqcok { get; set; }

    public short? Lprodstat { get; set; }

    public short? Sourcetype { get; set; }

    public int? Sourcewsref { get; set; }

    public short? Siteid { get; set; }

    public short? Recstatus { get; set; }

    public int? Orglogicref { get; set; }

    public int? Wfstatus { get; set; }

    public int? Distordref { get; set; }

    public int? Distordlnref { get; set; }

    public int? Indordsltrnref { get; set; }

    /// <summary>
    /// Grossuinfo1 and Grossuinfo2 stand apart from the Uinfo set; nothing here derives one from
    /// the other.
    /// </summary>
    public double? Grossuinfo1 { get; set; }

    public double? Grossuinfo2 { get; set; }

    public double? Ataxprcost { get; set; }

    public double? Ataxprcostcurr { get; set; }

    public double? Infidx { get; set; }

    public string? Orglogoid { get; set; }

    public string? Lineexp { get; set; }

    public short? Eximfctype { get; set; }

    public int? Eximfileref { get; set; }

    public short? Eximprocnr { get; set; }

    public int? Mainsllnref { get; set; }

    public short? Madeofshred { get; set; }

    public short? Status { get; set; }

    public int? Variantref { get; set; }

    public string? Grpbegcode { get; set; }

    public string? Grpendcode { get; set; }

    /// <summary>
    /// The ufrs-suffixed costs form a second set beside Outcost, Diffprcost and Infidx; each is
    /// stored on its own and none is computed from its counterpart.
    /// </summary>
    public double? Outcostufrs { get; set; }

    public double? Outcostcurrufrs { get; set; }

    public double? Diffprcostufrs { get; set; }

    public double? Diffprcostcurrufrs { get; set; }

    public double? Infidxufrs { get; set; }

    public double? Adjprcostufrs { get; set; }

    public double? Adjprcostcurrufrs { get; set; }

    public string? Guid { get; set; }

    public int? Prdordref { get; set; }

    public short? Prdordslplnreserve { get; set; }

    public int? Inplnsltransref { get; set; }

    public short? Notshipped { get; set; }

    public int? Qctransferref { get; set; }

    public double? Qctransferamnt { get; set; }

    /// <summary>
    /// Qctransferref2 and Qctransferamnt2 repeat the Qctransferref and Qctransferamnt pair as
    /// separate properties.
    /// </summary>
    public int? Qctransferref2 { get; set; }

    public double? Qctransferamnt2 { get; set; }

    public string? Specode { get; set; }

    public string? Specode2 { get; set; }
}
#pragma warning restore CS1591
