/*
 * Declares ValvonixFiyatgor, whose name differs from the file name, so code must refer to it by
 * that class name. It holds auto-properties with no logic.
 */
using System;

namespace ManagementDataAccess.Models;

public partial class ValvonixFiyatgor
{
    public int Logicalref { get; set; }

    public string UrunKodu { get; set; }

    public string UrunAdi { get; set; }

    public string UrunOzelKodu { get; set; }

    public string UrunOzelKodu2 { get; set; }

    public string UrunOzelKodu3 { get; set; }

    public string UrunOzelKodu4 { get; set; }

    public string UrunOzelKodu5 { get; set; }

    public double? UrunKdv { get; set; }

    public string Kategori { get; set; }

    public string Marka { get; set; }

    public string Barcode { get; set; }

    public double? Fiyat { get; set; }

    public double? Fiyatindirimli { get; set; }

    public string FiyatTuru { get; set; }

    public string KdvDahil { get; set; }

    public DateTime? FiyatDegisimTarihi { get; set; }

    public string DovizAdi { get; set; }

    public string BirimAdi { get; set; }

    public string Gramaj { get; set; }

    /// <summary>
    /// Only UretimYeri and ResimUrl carry the ? annotation. Under an enabled nullable context,
    /// assigning null to the other strings gives warnings, not errors.
    /// </summary>
    public string? UretimYeri { get; set; }

    public string? ResimUrl { get; set; }

}
