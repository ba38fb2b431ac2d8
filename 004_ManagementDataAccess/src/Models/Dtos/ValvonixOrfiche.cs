/*
 * Holds auto-properties with no logic. Logicalref is the only non-nullable member and defaults to
 * 0, and every other value may be null.
 */
using System;

namespace ManagementDataAccess.Models;

public partial class ValvonixOrfiche
{
    public int Logicalref { get; set; }

    /// <summary>
    /// Siparis,
    /// Sevk/Fatura
    /// </summary>
    public string OnayBilgisi { get; set; }

    /// <summary>
    /// BelgeTuru is free text set separately from Trcode, and nothing here derives one from the
    /// other.
    /// </summary>
    public string BelgeTuru { get; set; }

    /// <summary>
    /// - 500   Satınalma Siparişi
    /// - 501   Satınalma Siparişi Kabul Edildi
    /// - 502   Satınalma Siparişi Kapatılmış
    /// - 503   Satınalma Siparişi İptal Edilmiş
    /// - 541   Alım Sipariş Teklifi
    /// - 560   Verilen Fiyat Teklifi
    /// </summary>
    public short? Trcode { get; set; }

    public string Ficheno { get; set; }

    public DateTime? Date { get; set; }

    public string Docode { get; set; }

    public string Specode { get; set; }

    public string Cyphcode { get; set; }

    public int? Clientref { get; set; }

    public string Code { get; set; }

    public string Definition { get; set; }

    public string City { get; set; }

    public string Town { get; set; }

    public string Telnrs1 { get; set; }

    public string Emailaddr { get; set; }

    public short? Sourceindex { get; set; }

    /// <summary>
    /// The five totals are stored separately and none is recomputed from the others. Summing them
    /// with any null operand yields null.
    /// </summary>
    public double? Totaldiscounted { get; set; }

    public double? Totaldiscounts { get; set; }

    public double? Totalvat { get; set; }

    public double? Grosstotal { get; set; }

    public double? Nettotal { get; set; }

    public string Genexp1 { get; set; }

    public string Genexp2 { get; set; }

    public string Genexp3 { get; set; }

    public string Genexp4 { get; set; }

    public string Genexp5 { get; set; }

    public int? Paydefref { get; set; }

    public short? Factorynr { get; set; }

    public short? Branch { get; set; }

    public short? Department { get; set; }

    public short? Status { get; set; }

    public int? Salesmanref { get; set; }

    public string Shpagncod { get; set; }

    public string Tradinggrp { get; set; }

    /// <summary>
    /// Cancelled and Einvoice are short? rather than bool, so any short value can be stored, not
    /// only 0 and 1, and null is distinct from 0.
    /// </summary>
    public short? Cancelled { get; set; }

    /// <summary>
    /// With Trrate 2.0 and Trnet null, Trrate * Trnet is null.
    /// </summary>
    public short? Trcurr { get; set; }

    public double? Trrate { get; set; }

    public double? Trnet { get; set; }

    public short? Einvoice { get; set; }

    public string Slscode { get; set; }

    public string Slsname { get; set; }

    public string Deponame { get; set; }

    public string Odemeplan { get; set; }

    public string Clspecode { get; set; }

    public string Clcyphcode { get; set; }

    public string Addr1 { get; set; }

    public string Addr2 { get; set; }

    public string Taxnr { get; set; }

    public string Tckno { get; set; }

    public string Taxoffice { get; set; }
}
