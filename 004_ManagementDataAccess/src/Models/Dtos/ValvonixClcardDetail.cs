/*
 * Holds one row's fields as public auto-properties with no logic, so each value is stored exactly
 * as assigned and no rule links one field to another. Because the class is partial, another
 * declaration of it can add members.
 */
namespace ManagementDataAccess.Models;

public partial class ValvonixClcardDetail
{
    public int Logicalref { get; set; }

    public short? Active { get; set; }

    public short? Cardtype { get; set; }

    public string Code { get; set; }

    public string Definition { get; set; }

    public string Incharge { get; set; }

    public string Telnrs1 { get; set; }

    public string Cyphcode { get; set; }

    public string Specode { get; set; }

    public string Specode2 { get; set; }

    public string Specode3 { get; set; }

    public string Specode4 { get; set; }

    public string Specode5 { get; set; }

    public string Tradinggrp { get; set; }

    public string City { get; set; }

    public string Addr1 { get; set; }

    /// <summary>
    /// Latitute and Longitude are strings, so numeric use needs parsing, and double.Parse reads the
    /// decimal separator from the current culture unless a culture is passed.
    /// </summary>
    public string Latitute { get; set; }

    public string Longitude { get; set; }

    public string Town { get; set; }

    public string Country { get; set; }

    public string Taxoffice { get; set; }

    public string Taxnr { get; set; }

    public string Tckno { get; set; }

    public string Emailaddr { get; set; }

    public string Telnrs2 { get; set; }

    public string Name { get; set; }

    public string Surname { get; set; }

    /// <summary>
    /// These six are non-nullable decimals that default to 0m, while the risk fields below are
    /// double?. C# has no implicit conversion between decimal and double, so mixing them needs an
    /// explicit cast.
    /// </summary>
    public decimal Bakiye { get; set; }

    public decimal Vadegecentoplam { get; set; }

    public decimal Vadebeklenentoplam { get; set; }

    public decimal Alacak { get; set; }

    public decimal AVadegecentoplam { get; set; }

    public decimal AVadebeklenentoplam { get; set; }

    public string Ortalamavade { get; set; }

    public int? Gun { get; set; }

    /// <summary>
    /// These are non-nullable doubles that default to 0.0, so a zero cannot be told apart from a
    /// value never set.
    /// </summary>
    public double Curr0 { get; set; }

    public double Curr1 { get; set; }

    public double Curr20 { get; set; }

    public double Curr160 { get; set; }

    /// <summary>
    /// Nullable operators lift: with Debit 100 and Credit null, Debit - Credit is null, not 100.
    /// </summary>
    public double? Debit { get; set; }

    public double? Credit { get; set; }

    public double? Accrisklimit { get; set; }

    public double? Cstcsrisklimit { get; set; }

    public double? Mycsrisklimit { get; set; }

    public double? Desprisklimit { get; set; }

    public double? Ordrisklimit { get; set; }

    public double? CariKalanRisk { get; set; }

    public double? Ordrisklimitsugg { get; set; }

    public double? Cstcscirorisklimit { get; set; }

    public double? Desprisklimitsug { get; set; }

    public short? Ordriskover { get; set; }

    public short? Despriskover { get; set; }

    public short? Accriskover { get; set; }

    public short? Cstcsriskover { get; set; }

    public short? Mycsriskover { get; set; }

    public short? Ordriskoversugg { get; set; }

    public short? Cstcsciroriskover { get; set; }

    public short? Despriskoversug { get; set; }

    public string EkAciklama { get; set; }

    /// <summary>
    /// This holds text only, and the class neither parses nor validates it.
    /// </summary>
    public string DetayJson { get; set; }

}
