/*
 * Property names keep Turkish letters such as Müşteri, FişNo and Açıklama. Personel, Kodu and
 * Müşteri start as null through null! despite their non-nullable type, so they stay null until
 * assigned.
 */
using System;

namespace ManagementDataAccess.Models;

public class ValvonixAsansorEkipTakip
{
    public string Personel { get; set; } = null!;

    public DateTime? Tarih { get; set; }

    public string Kodu { get; set; } = null!;

    public string Müşteri { get; set; } = null!;

    public int? Asansör { get; set; }

    public string? Adres { get; set; }

    public string? FişNo { get; set; }

    public int? Durum { get; set; }

    public string? Açıklama { get; set; }

    public string? Enlem { get; set; }

    public string? Boylam { get; set; }
}
