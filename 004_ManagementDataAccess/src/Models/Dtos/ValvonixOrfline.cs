/*
 * Holds auto-properties with no non-nullable member, so Ordficheref, Clientref, Stockref and all
 * the rest may be null.
 */
using System;

namespace ManagementDataAccess.Models;

/// <summary>
/// /// - 500 Satınalma Siparişi
/// - 501 Satınalma Siparişi Kabul Edildi	
/// - 502 Satınalma Siparişi Kapatılmış
/// - 503 Satınalma Siparişi İptal Edilmiş
/// - 541 Alım Sipariş Teklifi
/// - 560 Verilen Fiyat Teklifi
/// </summary>
public partial class ValvonixOrfline
{
    public DateTime? Date { get; set; }

    public string Ficheno { get; set; }

    public int? Ordficheref { get; set; }

    /// <summary>
    /// Status is a string here, unlike the short? Status of ValvonixOrfiche.
    /// </summary>
    public string Status { get; set; }

    public int? Clientref { get; set; }

    public string Code { get; set; }

    public string Definition { get; set; }

    public int? Stockref { get; set; }

    public string ItmCode { get; set; }

    public string ItmName { get; set; }

    public string ItmSpecode { get; set; }

    public string ItmGrpcode { get; set; }

    public double? Amount { get; set; }

    public string Name { get; set; }

    public int? Uomref { get; set; }

    public double? Shippedamount { get; set; }

    public double? Netamount { get; set; }

    public string Unitname { get; set; }

    public double? Price { get; set; }

    public double? Total { get; set; }

    /// <summary>
    /// Doscount, the three cost fields and KarOrani are decimal?, while Price, Total, ToplamIndirim
    /// and KarTutari are double?, so mixing the two kinds needs an explicit cast.
    /// </summary>
    public decimal? Doscount { get; set; }

    public DateTime? TeminDate { get; set; }

    public DateTime? Reserveddate { get; set; }

    public string Shipadr { get; set; }

    public string Lineexp { get; set; }

    public double? Vat { get; set; }

    public decimal? OrtalamaMaliyet { get; set; }

    public decimal? SonSatinalmaMaliyet { get; set; }

    public decimal? TanimliMaliyet { get; set; }

    public double? ToplamIndirim { get; set; }

    /// <summary>
    /// KarOrani and KarTutari are stored values, not computed ones, so changing Price or a cost
    /// leaves them unchanged.
    /// </summary>
    public decimal? KarOrani { get; set; }

    public double? KarTutari { get; set; }
}
