/*
 * Stores a user id beside a user name, and a customer id beside its code and name, as separate
 * columns. No navigation property links them.
 */
using System;

namespace ManagementDataAccess.Models;

public class ValvonixAjanda
{
    public int Id { get; set; }

    public int? Kullanici { get; set; }

    public string? KullaniciAdi { get; set; }

    public DateTime? Tarih { get; set; }

    /// <summary>
    /// Tarih2 is independent of Tarih; nothing here requires it to be later.
    /// </summary>
    public DateTime? Tarih2 { get; set; }

    public string? Konu { get; set; }

    public string? Aciklama { get; set; }

    public string? Sonuc { get; set; }

    public int? Durum { get; set; }

    public int? Periyot { get; set; }

    public int? MusteriId { get; set; }

    public string? Kodu { get; set; }

    public string? CariAdi { get; set; }
}
