/*
 * Record keyed by a non-nullable Id, with a nullable CariId. Every other column is nullable except
 * Bakiye. It repeats the As-prefixed and contract columns found in ValvonixAsansorBakim and
 * ValvonixAsansorAriza, and adds personnel, type and count columns of its own. It has no
 * navigation properties, so links to other rows exist only as id values.
 */
using System;

#pragma warning disable CS8618

namespace ManagementDataAccess.Models;

/// <summary>Asansörler (Müşterilere ait)</summary>
public class ValvonixAsansorler
{
    public int? CariId { get; set; }

    /// Asansör ana ID
    public int Id { get; set; }

    /// Asansör üzerindeki durak/ara sayısı
    public int? DurakSayisi { get; set; }

    public string? Definition { get; set; }

    public string? Addr { get; set; }

    public string? Telnrs1 { get; set; }

    /// <summary>
    /// Bakiye is a non-nullable decimal here but decimal? in ValvonixAsansorAriza and
    /// ValvonixAsansorBakim. An unset instance of this class therefore holds 0 instead of null.
    /// </summary>
    public decimal Bakiye { get; set; }

    public string? AdSoyad { get; set; }

    public string? Telefon { get; set; }

    /// Asansörün ait olduğu firmada ki numaralandırması (5.vb)
    public int? AsansorNo { get; set; }

    public string? SicilNo { get; set; }

    /// Descritpion tablosundan alınan cariye ait kişi id
    public int? KisiId { get; set; }

    /// Asansörün etiket yenilenme tarihi
    public DateTime? EtiketTarihi { get; set; }

    /// Asansörün üzerindeki etiket rengi (zorunlu,opsiyonel)
    public string? EtiketRengi { get; set; }

    public decimal? AylikBakimUcreti { get; set; }

    public DateTime? SozlBasTarihi { get; set; }

    public DateTime? SozBitTarihi { get; set; }

    public string? UreticiFirma { get; set; }

    public DateTime? GarantiBasTarihi { get; set; }

    public DateTime? GarantiBitTarihi { get; set; }

    public string? KonumEnlem { get; set; }

    public string? KonumBoylam { get; set; }

    /// <summary>
    /// Durum is a nullable bool, so null is a third state besides true and false.
    /// </summary>
    public bool? Durum { get; set; }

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

    /// <summary>
    /// ArizaPersonelId and BakimPersonelId are separate plain ids; nothing here links them to
    /// another row.
    /// </summary>
    public int? ArizaPersonelId { get; set; }

    public int? BakimPersonelId { get; set; }

    public int? AsansorTipi { get; set; }

    public int? DaireSayisi { get; set; }

    public string? SbkimlikNo { get; set; }

    public string? SozlesmeFesihAciklama { get; set; }

    public string? AsansorAdresi { get; set; }

    public DateTime? SozlesmeFesihTarihi { get; set; }

    /// Son yapılan bakımın tarihi
    public DateTime? SonBakimTarihi { get; set; }
}
