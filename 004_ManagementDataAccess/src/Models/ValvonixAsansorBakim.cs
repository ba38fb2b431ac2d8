/*
 * Flat row that begins with the same Logicalref-to-Blok block as ValvonixAsansorAriza. It then
 * adds its own Plan-prefixed columns, BakimTarihi and Bakan columns, and repeats the As-prefixed
 * and contract columns. Id is its only non-nullable property, so a fresh instance has Id 0 and
 * everything else null. The Plan-prefixed columns and the BakimTarihi and Bakan columns are
 * independent fields with nothing here tying them together.
 */
using System;

#pragma warning disable CS8618

namespace ManagementDataAccess.Models;

/// <summary>Asansör Bakımları</summary>
public class ValvonixAsansorBakim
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

    public int Id { get; set; }

    /// Fiş numarası (asansör bakım takip numarası)
    public string? FisNo { get; set; }

    public int? PlanPersonel { get; set; }

    public DateTime? PlanBakimTarihi { get; set; }

    /// Plan atanan kişi
    public int? PlanAtananKisi { get; set; }

    /// <summary>
    /// BakimTarihi is stored apart from the BakimAyi, Bakimyili and BakimGunu ints further down.
    /// Nothing here keeps them consistent or checks their stated ranges, so changing one means
    /// setting the others too.
    /// </summary>
    public DateTime? BakimTarihi { get; set; }

    public int? AsansorId { get; set; }

    public int? CariId { get; set; }

    /// Yapılan bakım işlemleri (JSON)
    public string? BakimJson { get; set; }

    public string? EkBilgi { get; set; }

    /// Bakanın personel ID
    public int? BakanPersonelId { get; set; }

    /// Bakan personelin adı soyadı
    public string? BakanPersonel { get; set; }

    /// Bakım yapılan ay (1-12)
    public int? BakimAyi { get; set; }

    /// Bakım yapılan yıl
    public int? Bakimyili { get; set; }

    /// Bakım yapılan gün (1-31)
    public int? BakimGunu { get; set; }

    public bool? Durumu { get; set; }

    public DateTime? EtiketTarihi { get; set; }

    public DateTime? GarantiBasTarihi { get; set; }

    public DateTime? GarantiBitTarihi { get; set; }

    /// <summary>
    /// KonumEnlem and KonumBoylam are strings, so any coordinate format is accepted and no numeric
    /// range is checked.
    /// </summary>
    public string? KonumEnlem { get; set; }

    public string? KonumBoylam { get; set; }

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

    public decimal? AylikBakimUcreti { get; set; }

    public int? BildirimDurum { get; set; }

    /// <summary>
    /// Muhasebelesme, IrsaliyeRef and IrsaliyeNo match ValvonixAsansorAriza's types, in a different
    /// order.
    /// </summary>
    public int? Muhasebelesme { get; set; }

    public int? IrsaliyeRef { get; set; }

    public string? IrsaliyeNo { get; set; }
}
