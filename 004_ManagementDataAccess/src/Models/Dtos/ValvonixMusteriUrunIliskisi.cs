/*
 * Holds auto-properties in which every member, Id included, can be null, so no field is guaranteed
 * to be set.
 */
using System;

namespace ManagementDataAccess.Models;

public partial class ValvonixMusteriUrunIliskisi
{
    public int? Id { get; set; }

    public string UrunKodu { get; set; }

    public string UrunAdi { get; set; }

    public string UrunOzelKod { get; set; }

    public string UrunYetkiKodu { get; set; }

    public int? CariId { get; set; }

    public int? StokId { get; set; }

    public string CariKodu { get; set; }

    public string CariAdi { get; set; }

    public string CariYetkiKodu { get; set; }

    /// <summary>
    /// The two dates are independent, and nothing here requires either to be set or orders one
    /// before the other.
    /// </summary>
    public DateTime? BaslangicTarihi { get; set; }

    public DateTime? BitisTarihi { get; set; }

    public double? Fiyat { get; set; }

    public double? Miktar { get; set; }

    public string Aciklama { get; set; }

    public string EkAciklama { get; set; }

    public bool? Durumu { get; set; }

    public int? Gun { get; set; }
}
