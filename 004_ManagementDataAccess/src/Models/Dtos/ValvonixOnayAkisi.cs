/*
 * Holds a wide set of auto-properties with no logic, grouped largely by prefix: Orf, Apr, four
 * ApproveN sets, Wh, Cl, Orfl and Item, Demand, and User. It shares every member of
 * ValvonixOnayAkisiFiche except that class's Orfdocode and four totals. It adds the Orfl, Item and
 * Uslname members.
 */
using System;

namespace ManagementDataAccess.Models;

public partial class ValvonixOnayAkisi
{
    public int Orflogicalref { get; set; }

    public DateTime? Orfdate { get; set; }

    public string Orfficheno { get; set; }

    public string Orfcyphcode { get; set; }

    public string Orfspecode { get; set; }

    public string Orftrcurr { get; set; }

    public double? Orftrrate { get; set; }

    public double? Orfnettotal { get; set; }

    public double? Kurrates4 { get; set; }

    /// <summary>
    /// Orftrnet and Orfldiscount are decimal?, while Orftrrate, Orfnettotal and the Orfl amounts
    /// are double?. Combining them needs an explicit cast, and converting a NaN or out-of-range
    /// double to decimal throws OverflowException.
    /// </summary>
    public decimal? Orftrnet { get; set; }

    public string Orfstatus { get; set; }

    public short? Status { get; set; }

    public string Orftext { get; set; }

    public DateTime? Orfcapimoddate { get; set; }

    public string Guid { get; set; }

    public int? Aprlogicalref { get; set; }

    /// <summary>
    /// Each of the four approval groups has the same shape: an int? value, a DateTime? date, an
    /// int? user and a text. Every member can be set independently and may be null.
    /// </summary>
    public int? Approve1 { get; set; }

    public DateTime? Approve1date { get; set; }

    public int? Approve1user { get; set; }

    public string Approve1text { get; set; }

    public int? Approve2 { get; set; }

    public DateTime? Approve2date { get; set; }

    public int? Approve2user { get; set; }

    public string Approve2text { get; set; }

    public int? Approve3 { get; set; }

    public DateTime? Approve3date { get; set; }

    public int? Approve3user { get; set; }

    public string Approve3text { get; set; }

    public int? Approve4 { get; set; }

    public DateTime? Approve4date { get; set; }

    public int? Approve4user { get; set; }

    public string Approve4text { get; set; }

    public short? Whonr { get; set; }

    public string Whoname { get; set; }

    public int? Clientref { get; set; }

    public string Clcode { get; set; }

    public string Cldefinition { get; set; }

    public string Claddr1 { get; set; }

    /// <summary>
    /// Orfllogicalref and Itemlogicalref are non-nullable and read 0 when unassigned, unlike
    /// Aprlogicalref and Demandlogicalref.
    /// </summary>
    public int Orfllogicalref { get; set; }

    public int Itemlogicalref { get; set; }

    public string Itemcode { get; set; }

    public string Itemname { get; set; }

    public string Orfl { get; set; }

    public double? Orflamount { get; set; }

    public double? Orflshipamount { get; set; }

    public double? Orflnetamount { get; set; }

    public string Uslname { get; set; }

    public double? Orflprice { get; set; }

    public double? Orfllinenet { get; set; }

    public decimal? Orfldiscount { get; set; }

    public DateTime? Orfldueate { get; set; }

    public DateTime? Orflorgduedate { get; set; }

    public string Paycode { get; set; }

    public int? Demandlogicalref { get; set; }

    public short? Demandcreatedby { get; set; }

    public string Demandcyphcode { get; set; }

    public string Demandficheno { get; set; }

    public DateTime? Demanddate { get; set; }

    public string TalepGuid { get; set; }

    public string Username { get; set; }

    public string Usermail { get; set; }

    public string Userphoneno { get; set; }

    public string Userpayrollusername { get; set; }
}
