/*
 * Flat row that starts with the Code, address, balance and elevator detail columns it shares with
 * ValvonixAsansorBakim, followed by its own columns from AsnId down to IrsaliyeRef. It has no
 * navigation properties, so one instance carries a whole joined row. Every property except AsnId
 * is nullable, Logicalref included, so the leading block may be entirely empty.
 */
using System;

#pragma warning disable CS8618

namespace ManagementDataAccess.Models;

/// <summary>Asansör Arızaları</summary>
public class ValvonixAsansorAriza
{
    public int? Logicalref { get; set; }

    public string? Code { get; set; }

    public string? Definition { get; set; }

    public string? District { get; set; }

    public string? Town { get; set; }

    public string? City { get; set; }

    public string? Addr { get; set; }

    public string? Telnrs1 { get; set; }

    public decimal? Bakiye { get; set; }

    public string? AdSoyad { get; set; }

    public string? Telefon { get; set; }

    public int? AsansorNo { get; set; }

    public string? EtiketRengi { get; set; }

    public string? SicilNo { get; set; }

    public int? DurakSayisi { get; set; }

    public DateTime? SozlBasTarihi { get; set; }

    public DateTime? SozBitTarihi { get; set; }

    public string? Blok { get; set; }

    public int? AsHizi { get; set; }

    public int? AsMontajStandarti { get; set; }

    public string? AsMontajYili { get; set; }

    public int? AsSinifi { get; set; }

    public DateTime? AsSonrakiEtiketTarihi { get; set; }

    public string? AsYetkiliKisi { get; set; }

    public string? AsYetkiliMail { get; set; }

    public string? AsYetkiliTelefon { get; set; }

    public string? BakimAylari { get; set; }

    public string? BakimSozlesmeNo { get; set; }

    public int? BolgeId { get; set; }

    public int? ProjeKoduId { get; set; }

    public string? SbkimlikNo { get; set; }

    public string? SozlesmeFesihAciklama { get; set; }

    public DateTime? SozlesmeFesihTarihi { get; set; }

    /// <summary>
    /// AsnId is the class's single non-nullable property, so an instance built without it holds 0.
    /// </summary>
    public int AsnId { get; set; }

    public string? ArizaFisNo { get; set; }

    public int? CariId { get; set; }

    public int? AsansorId { get; set; }

    public DateTime? ArizaTarihi { get; set; }

    public DateTime? CozumTarihi { get; set; }

    public int? Personel { get; set; }

    public string? BildirenKisi { get; set; }

    public string? ArizaAciklama { get; set; }

    public string? SonucAciklama { get; set; }

    public string? KullanilanMalzeme { get; set; }

    /// <summary>
    /// Durum is a nullable bool with three states: true, false, or null when unset.
    /// </summary>
    public bool? Durum { get; set; }

    public string? AtananPersonel { get; set; }

    public decimal? AylikBakimUcreti { get; set; }

    /// <summary>
    /// Muhasebelesme, IrsaliyeNo and IrsaliyeRef also appear in ValvonixAsansorBakim with the same
    /// types. The two shapes line up only while both are kept in step.
    /// </summary>
    public int? Muhasebelesme { get; set; }

    public string? IrsaliyeNo { get; set; }

    public int? IrsaliyeRef { get; set; }
}
