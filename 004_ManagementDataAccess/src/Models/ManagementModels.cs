/*
 * Plain entity classes, one per region, that describe rows of database tables and views for EF
 * Core. None holds behaviour or navigation properties, so rows relate only through integer columns
 * such as CariId, MusteriId, StokId or Logicalref, which queries join by hand. A property named Id
 * becomes the key by EF Core convention, and four classes mark their key with [Key]. Nullable
 * value types mark columns that may hold NULL, while non-nullable ones read as zero or false on a
 * newly built object.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;

namespace ManagementDataAccess.Models
{
    #region Cagri tabloları

    /// <summary>
    /// UniqueId is the only non-nullable string here; where nullable reference types are enabled,
    /// EF Core treats it as a required column and the string? fields as optional.
    /// </summary>
    public class Cagri
    {
        public long Id { get; set; }

        public string UniqueId { get; set; }

        public string? ChannelId { get; set; }

        public DateTime CallDate { get; set; }

        public string? CallType { get; set; }

        public string? Src { get; set; }

        public string? Dst { get; set; }

        /// <summary>
        /// RingTime, WaitDuration and Duration are non-nullable ints, so an unset value is saved as
        /// 0 rather than NULL. The class does not state their unit.
        /// </summary>
        public int RingTime { get; set; }

        public int WaitDuration { get; set; }

        public int Duration { get; set; }

        public string? Disposition { get; set; }

        public string? Queue { get; set; }

        /// <summary>
        /// A non-nullable bool, so it is false on a new object until set.
        /// </summary>
        public bool Record { get; set; }

        /// <summary>
        /// The initializer stamps local clock time when the object is constructed, not when it is
        /// saved. EF Core assigns properties after construction, so rows read back keep their
        /// stored value.
        /// </summary>
        public DateTime CreatedAt { get; set; } = DateTime.Now;
    }

    #endregion

    #region DVAjanda tabloları

    public class DvAjanda
    {
        /// <summary>
        /// Named Id, so EF Core convention makes it the key. Every other column is nullable, so a
        /// row may carry only its key.
        /// </summary>
        public int Id { get; set; }

        public int? Kullanici { get; set; }

        /// <summary>
        /// Tarih and Tarih2 are independent nullable dates, and nothing here checks their order.
        /// </summary>
        public DateTime? Tarih { get; set; }

        public DateTime? Tarih2 { get; set; }

        public string? Konu { get; set; }

        public string? Aciklama { get; set; }

        public string? Sonuc { get; set; }

        public int? Durum { get; set; }

        public int? Periyot { get; set; }

        public int? MusteriId { get; set; }
    }

    #endregion

    #region DVApproved tabloları

    /// <summary>
    /// Holds approval columns in four numbered groups. Approve1 and Approve3 are non-nullable and
    /// read 0 when unset, while Approve2 and Approve4 may be NULL.
    /// </summary>
    public class DvApproved
    {
        /// <summary>
        /// Logicalref is neither Id nor DvApprovedId, so convention supplies no key for this class.
        /// </summary>
        public int Logicalref { get; set; }

        public int? Ordficheref { get; set; }

        public int Approve1 { get; set; }

        public DateTime? Approve1date { get; set; }

        public int? Approve1user { get; set; }

        public string? Approve1text { get; set; }

        public int? Approve2 { get; set; }

        public DateTime? Approve2date { get; set; }

        public int? Approve2user { get; set; }

        public string? Approve2text { get; set; }

        public int Approve3 { get; set; }

        public DateTime? Approve3date { get; set; }

        public int? Approve3user { get; set; }

        public string? Approve3text { get; set; }

        public int? Approve4 { get; set; }

        public DateTime? Approve4date { get; set; }

        public int? Approve4user { get; set; }

        public string? Approvetext { get; set; }
    }

    #endregion

    #region DVApprovedLimit tabloları

    /// <summary>
    /// Each row pairs a Userid with a Maximumlimit and an Approvelevel, all nullable. The class
    /// compares nothing against the limit.
    /// </summary>
    public class DvApprovedLimit
    {
        public int Logicalref { get; set; }

        public int? Userid { get; set; }

        public double? Maximumlimit { get; set; }

        public int? Approvelevel { get; set; }
    }

    #endregion

    #region DVAsansor tabloları

    /// <summary>
    /// A wide row of nullable columns. Dates come in pairs such as SozlBasTarihi/SozBitTarihi and
    /// GarantiBasTarihi/GarantiBitTarihi, and nothing here checks their order.
    /// </summary>
    public class DvAsansor
    {
        public int Id { get; set; }

        public int? CariId { get; set; }

        public int? AsansorNo { get; set; }

        public string? SicilNo { get; set; }

        public int? DurakSayisi { get; set; }

        public int? KisiId { get; set; }

        public DateTime? EtiketTarihi { get; set; }

        public string? EtiketRengi { get; set; }

        /// <summary>
        /// Uses decimal rather than the double used for amounts elsewhere in this file, so values
        /// keep exact base-10 digits.
        /// </summary>
        public decimal? AylikBakimUcreti { get; set; }

        public DateTime? SozlBasTarihi { get; set; }

        public DateTime? SozBitTarihi { get; set; }

        public string? UreticiFirma { get; set; }

        public DateTime? GarantiBasTarihi { get; set; }

        public DateTime? GarantiBitTarihi { get; set; }

        /// <summary>
        /// Coordinates are kept as strings, so parsing them, including the decimal separator, is
        /// left to the code that reads them.
        /// </summary>
        public string? KonumEnlem { get; set; }

        public string? KonumBoylam { get; set; }

        public string? Blok { get; set; }

        /// <summary>
        /// A nullable bool gives three states: true, false and NULL.
        /// </summary>
        public bool? Durum { get; set; }

        public string? BakimSozlesmeNo { get; set; }

        public string? SbkimlikNo { get; set; }

        public DateTime? SozlesmeFesihTarihi { get; set; }

        public string? SozlesmeFesihAciklama { get; set; }

        public int? BolgeId { get; set; }

        public int? BakimPersonelId { get; set; }

        public int? ArizaPersonelId { get; set; }

        public string? AsansorAdresi { get; set; }

        public string? AsYetkiliKisi { get; set; }

        public string? AsYetkiliTelefon { get; set; }

        public string? AsYetkiliMail { get; set; }

        public int? AsMontajStandarti { get; set; }

        public int? AsSinifi { get; set; }

        public int? AsansorTipi { get; set; }

        public int? DaireSayisi { get; set; }

        public int? AsHizi { get; set; }

        /// <summary>
        /// AsMontajYili and BakimAylari are free text whose format this class does not constrain.
        /// </summary>
        public string? AsMontajYili { get; set; }

        public string? BakimAylari { get; set; }

        public int? ProjeKoduId { get; set; }

        public DateTime? AsSonrakiEtiketTarihi { get; set; }
    }

    #endregion

    #region DVAsansorAriza tabloları

    /// <summary>
    /// Relates to other rows only through nullable id columns such as CariId and AsansorId.
    /// </summary>
    public class DvAsansorAriza
    {
        public int Id { get; set; }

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

        public bool? Durum { get; set; }

        public int? EkleyenKullanici { get; set; }

        public int? Muhasebelesme { get; set; }

        /// <summary>
        /// IrsaliyeRef and IrsaliyeNo sit side by side, and the same pair appears on
        /// DvAsansorBakim.
        /// </summary>
        public int? IrsaliyeRef { get; set; }

        public string? IrsaliyeNo { get; set; }
    }

    #endregion

    #region DVAsansorBakim tabloları

    /// <summary>
    /// Holds planned values (PlanPersonel, PlanBakimTarihi, PlanAtananKisi) next to actual ones
    /// (BakanPersonelId, BakimTarihi), all nullable, so a row can exist before the actual values
    /// are filled.
    /// </summary>
    public class DvAsansorBakim
    {
        public int Id { get; set; }

        public string? FisNo { get; set; }

        public int? BakimTip { get; set; }

        public int? PlanPersonel { get; set; }

        public DateTime? PlanBakimTarihi { get; set; }

        public int? PlanAtananKisi { get; set; }

        public DateTime? BakimTarihi { get; set; }

        public int? AsansorId { get; set; }

        public int? CariId { get; set; }

        /// <summary>
        /// Holds serialized JSON as plain text; nothing here parses or validates it.
        /// </summary>
        public string? BakimJson { get; set; }

        public string? EkBilgi { get; set; }

        public int? BakanPersonelId { get; set; }

        /// <summary>
        /// BakimAyi, Bakimyili and BakimGunu are stored apart from BakimTarihi, and no value is
        /// derived from another. If only some are set, filters on these ints and filters on the
        /// date can disagree.
        /// </summary>
        public int? BakimAyi { get; set; }

        public int? Bakimyili { get; set; }

        public int? BakimGunu { get; set; }

        public int? BildirimDurum { get; set; }

        /// <summary>
        /// Durumu is a three-state flag: true, false or NULL.
        /// </summary>
        public bool? Durumu { get; set; }

        public int? Muhasebelesme { get; set; }

        public int? IrsaliyeRef { get; set; }

        public string? IrsaliyeNo { get; set; }
    }

    #endregion

    #region DVAsansorBakimKontroller tabloları

    /// <summary>
    /// A three-column lookup of Id, BakimGrubu and BakimAciklama.
    /// </summary>
    public class DvAsansorBakimKontroller
    {
        public int Id { get; set; }

        public string? BakimGrubu { get; set; }

        public string? BakimAciklama { get; set; }
    }

    #endregion

    #region DVCagrilar tabloları

    public class DvCagrilar
    {
        /// <summary>
        /// Logicalref is a nullable long and not named Id, so EF Core convention yields no key for
        /// this class.
        /// </summary>
        public long? Logicalref { get; set; }

        public DateTime? Tarih { get; set; }

        public string? AramaTip { get; set; }

        public string? Arayan { get; set; }

        public string? Cevaplayan { get; set; }

        /// <summary>
        /// These durations are nullable doubles, unlike the non-nullable int durations on Cagri.
        /// </summary>
        public double? CalmaSuresi { get; set; }

        public double? BeklemeSuresi { get; set; }

        public double? KonusmaSuresi { get; set; }

        public string? CagriDurumu { get; set; }

        public string? KayitDurum { get; set; }

        public int? MusteriId { get; set; }

        public string? TalepDetay { get; set; }

        public string? TalepSonuc { get; set; }

        public int? KisiId { get; set; }

        public int? Durum { get; set; }
    }

    #endregion

    #region DVDocument tabloları

    public class DvDocument
    {
        public int Id { get; set; }

        public int? Tur { get; set; }

        public int? CariId { get; set; }

        public int? KaynakId { get; set; }

        /// <summary>
        /// The document bytes live in the row itself, so loading a whole DvDocument entity reads
        /// the full array. Selecting only the other columns avoids that.
        /// </summary>
        public byte[]? Dokuman { get; set; }

        public DateTime? EklenmeTarihi { get; set; }

        public int? KullaniciId { get; set; }

        public string? Aciklama { get; set; }
    }

    #endregion

    #region DVExtra tabloları

    public class DvExtra
    {
        public int Id { get; set; }

        public int? ModulId { get; set; }

        public int? MesajId { get; set; }

        public string? Aciklama { get; set; }

        /// <summary>
        /// Durum is a string here, unlike the int or bool Durum columns on other classes.
        /// </summary>
        public string? Durum { get; set; }

        public string? EkAciklama { get; set; }
    }

    #endregion

    #region DVItems tabloları

    /// <summary>
    /// [Key] on BirimId lets each BirimId identify one entity. In a tracking query, EF Core
    /// resolves rows sharing a BirimId to one instance.
    /// </summary>
    public class DvItems
    {
        [Key]
        public int BirimId { get; set; }

        public int? StokId { get; set; }

        public int? BirimSatirId { get; set; }

        public string? BirimKodu { get; set; }

        public string? BirimAdi { get; set; }

        public double? Carpan1 { get; set; }

        public double? Carpan2 { get; set; }

        public string? StokKodu { get; set; }

        public string? StokAdi { get; set; }

        public string? YetkiKodu { get; set; }

        public string? OzelKodu1 { get; set; }

        public string? OzelKodu2 { get; set; }

        public string? OzelKodu3 { get; set; }

        public string? OzelKodu4 { get; set; }

        public string? OzelKodu5 { get; set; }

        public string? GrupKodu { get; set; }

        public double? KdvOrani { get; set; }

        public double? Fiyat { get; set; }

        public double? Miktar { get; set; }

        public string? Barcode { get; set; }

        public int? BirimSetId { get; set; }

        public short? TrackType { get; set; }

        public short? MainUnit { get; set; }

        /// <summary>
        /// Active is a nullable short rather than a bool, so any value other than NULL is possible.
        /// </summary>
        public short? Active { get; set; }
    }

    /// <summary>
    /// Has the same columns as DvItems except Active, and is keyed the same way on BirimId.
    /// </summary>
    public class DvItemsProc
    {
        [Key]
        public int BirimId { get; set; }

        public int? StokId { get; set; }

        public int? BirimSatirId { get; set; }

        public string? BirimKodu { get; set; }

        public string? BirimAdi { get; set; }

        public double? Carpan1 { get; set; }

        public double? Carpan2 { get; set; }

        public string? StokKodu { get; set; }

        public string? StokAdi { get; set; }

        public string? YetkiKodu { get; set; }

        public string? OzelKodu1 { get; set; }

        public string? OzelKodu2 { get; set; }

        public string? OzelKodu3 { get; set; }

        public string? OzelKodu4 { get; set; }

        public string? OzelKodu5 { get; set; }

        public string? GrupKodu { get; set; }

        public double? KdvOrani { get; set; }

        public double? Fiyat { get; set; }

        public double? Miktar { get; set; }

        public string? Barcode { get; set; }

        public int? BirimSetId { get; set; }

        public short? TrackType { get; set; }

        public short? MainUnit { get; set; }
    }

    /// <summary>
    /// Adds DepoId and DepoAdi to the DvItems columns and moves the key to RowId. The same BirimId
    /// can then appear in many rows, for example once per DepoId, without EF Core merging them.
    /// </summary>
    public class DvItemsWarehouse
    {
        [Key]
        public long RowId { get; set; }

        /// <summary>
        /// Non-nullable, so every row carries a BirimId, but here it is not unique.
        /// </summary>
        public int BirimId { get; set; }

        public int? StokId { get; set; }

        public int? BirimSatirId { get; set; }

        public string? BirimKodu { get; set; }

        public string? BirimAdi { get; set; }

        public double? Carpan1 { get; set; }

        public double? Carpan2 { get; set; }

        public string? StokKodu { get; set; }

        public string? StokAdi { get; set; }

        public string? YetkiKodu { get; set; }

        public string? OzelKodu1 { get; set; }

        public string? OzelKodu2 { get; set; }

        public string? OzelKodu3 { get; set; }

        public string? OzelKodu4 { get; set; }

        public string? OzelKodu5 { get; set; }

        public string? GrupKodu { get; set; }

        public double? KdvOrani { get; set; }

        public double? Fiyat { get; set; }

        public double? Miktar { get; set; }

        public string? Barcode { get; set; }

        public int? BirimSetId { get; set; }

        public short? TrackType { get; set; }

        public short? MainUnit { get; set; }

        public int? DepoId { get; set; }

        public string? DepoAdi { get; set; }

        public short? Active { get; set; }
    }

    #endregion

    #region DVKategori tabloları
    public class DvKategori
    {
        public int Id { get; set; }

        /// <summary>
        /// A plain nullable int with no navigation property, so relating categories through it is
        /// done in queries.
        /// </summary>
        public int? UstKategoriId { get; set; }

        public string? Adi { get; set; }

        public string? EkAciklama { get; set; }

        public string? ResimUrl { get; set; }

        /// <summary>
        /// An int? rather than a bool, so the column accepts any number.
        /// </summary>
        public int? AnasayfadaGoster { get; set; }

        /// <summary>
        /// SiraNo is nullable, so ordering by it places NULL rows wherever the database sorts
        /// NULLs.
        /// </summary>
        public int? SiraNo { get; set; }
    }

    #endregion

    #region DVKategoriLine tabloları

    /// <summary>
    /// Each row ties one StokId to one KategoriId with a SiraNo. Nothing here stops the same pair
    /// appearing twice.
    /// </summary>
    public class DvKategoriLine
    {
        public int Id { get; set; }

        public int? StokId { get; set; }

        public int? KategoriId { get; set; }

        public int? SiraNo { get; set; }
    }

    #endregion

    #region DVKategoriLineVW tabloları

    /// <summary>
    /// Repeats DvKategoriLine's columns and adds StokAdi and StokKodu, so a read returns them
    /// without a separate lookup by StokId.
    /// </summary>
    public class DvKategoriLineVw
    {
        public int Id { get; set; }

        public int? StokId { get; set; }

        public int? KategoriId { get; set; }

        public string? StokAdi { get; set; }

        public string? StokKodu { get; set; }

        public int? SiraNo { get; set; }
    }

    #endregion

    #region DVKisiler tabloları

    public class DvKisiler
    {
        public int Id { get; set; }

        public string? AdSoyad { get; set; }

        public string? Gorev { get; set; }

        public string? Mail { get; set; }

        public string? Telefon { get; set; }

        public bool? Durum { get; set; }

        /// <summary>
        /// Ties a row to another record only by the MusteriId value.
        /// </summary>
        public int? MusteriId { get; set; }

        public string? Aciklama { get; set; }
    }

    #endregion

    #region DVKullanici tabloları

    public class DvKullanici
    {
        public int Id { get; set; }

        public string? AdiSoyadi { get; set; }

        public string? KullaniciAdi { get; set; }

        public string? Sifre { get; set; }

        public int? YetkiGrupId { get; set; }

        public string? DeviceId { get; set; }

        public string? Telefon { get; set; }

        public string? Email { get; set; }

        /// <summary>
        /// CariYetkiParametresi, StokYetkiParametresi and NumaraSablonlari are free text whose
        /// format this class does not define.
        /// </summary>
        public string? CariYetkiParametresi { get; set; }

        public string? StokYetkiParametresi { get; set; }

        public int? UstYetkili { get; set; }

        public short? YetkiTuru { get; set; }

        public string? NumaraSablonlari { get; set; }
    }

    #endregion

    #region DVLog tabloları

    public class DvLog
    {
        public int Id { get; set; }

        public DateTime? Tarih { get; set; }

        public short? LogTipi { get; set; }

        /// <summary>
        /// Logs carries no length attribute, unlike the strings in DPV_TAHSILATLAR, so this class
        /// sets no maximum.
        /// </summary>
        public string? Logs { get; set; }

        public int? KullaniciId { get; set; }

        public string? KullaniciAciklama { get; set; }

        public int? CariId { get; set; }

        public int? PtId { get; set; }
    }

    #endregion

    #region DVMusteriUrunIliskisi tabloları

    public class DvMusteriUrunIliskisi
    {
        public int Id { get; set; }

        public int? StokId { get; set; }

        public int? CariId { get; set; }

        /// <summary>
        /// BaslangicTarihi and BitisTarihi are both nullable and unchecked against each other.
        /// Durumu is a separate three-state flag.
        /// </summary>
        public DateTime? BaslangicTarihi { get; set; }

        public DateTime? BitisTarihi { get; set; }

        public double? Fiyat { get; set; }

        public string? Aciklama { get; set; }

        public string? EkAciklama { get; set; }

        public double? Miktar { get; set; }

        public bool? Durumu { get; set; }
    }

    #endregion

    #region DVMusteriUrunIliskisiAktiviteler tabloları

    public class DvMusteriUrunIliskisiAktiviteler
    {
        public int Id { get; set; }

        public int? MusteriId { get; set; }

        /// <summary>
        /// A bare int with no navigation property linking it to another class.
        /// </summary>
        public int? MusteriUrunId { get; set; }

        public int? Personel { get; set; }

        public DateTime? Tarih { get; set; }

        public string? Aciklama { get; set; }
    }

    #endregion

    #region DVNotlarim tabloları

    public class DvNotlarim
    {
        public int Id { get; set; }

        /// <summary>
        /// Holds date and time together in one nullable column.
        /// </summary>
        public DateTime? TarihSaat { get; set; }

        public int? KullaniciId { get; set; }

        public string? Aciklama { get; set; }

        public int? CariId { get; set; }

        public int? Status { get; set; }
    }

    #endregion

    #region DVPos tabloları

    public class DvPos
    {
        /// <summary>
        /// [Key] gives this class a key that convention alone would not find in the name
        /// Logicalref.
        /// </summary>
        [Key]
        public int Logicalref { get; set; }
        public int? Clientref { get; set; }

        public DateTime? Tarih { get; set; }

        public string? IpAdress { get; set; }

        public string? UserAgent { get; set; }

        public string? FirmDefinition { get; set; }

        public string? CustomerName { get; set; }

        public double? Total { get; set; }

        public string? CardNumber { get; set; }

        public int? TallyTrade { get; set; }

        public string? Lineexp { get; set; }

        public int? Branch { get; set; }

        public int? Bankaref { get; set; }

        public int? Bankaccref { get; set; }

        /// <summary>
        /// ErpStatus, Status, StatusCode and StatusExp are separate columns, and nothing here keeps
        /// them consistent.
        /// </summary>
        public int? ErpStatus { get; set; }

        public int? Status { get; set; }

        public string? StatusCode { get; set; }

        public string? StatusExp { get; set; }

        /// <summary>
        /// Kept as a string rather than System.Guid, so comparisons on it are text comparisons.
        /// </summary>
        public string? Guid { get; set; }
    }

    #endregion

    #region Orderfiche tabloları

    public class DvOrderfiche
    {
        /// <summary>
        /// Without [Key], convention finds no key in the name Logicalref.
        /// </summary>
        public int Logicalref { get; set; }

        public short? Trcode { get; set; }

        public int? Cltype { get; set; }

        public string? Ficheno { get; set; }

        public DateTime? Date { get; set; }

        public string? Docode { get; set; }

        public string? Specode { get; set; }

        public int? Paymentref { get; set; }

        public int? Projectref { get; set; }

        public string? Cyphcode { get; set; }

        public int? Clientref { get; set; }

        public short? Sourceindex { get; set; }

        /// <summary>
        /// Grosstotal, Disttotal, Totalvat and Nettotal are stored values; this class computes none
        /// of them from line rows.
        /// </summary>
        public double? Grosstotal { get; set; }

        public double? Disttotal { get; set; }

        public double? Totalvat { get; set; }

        public double? Nettotal { get; set; }

        public double? Trnet { get; set; }

        public double? Trcurr { get; set; }

        public int? Currency { get; set; }

        public string? Genexp1 { get; set; }

        public string? Genexp2 { get; set; }

        public string? Genexp3 { get; set; }

        public string? Genexp4 { get; set; }

        public string? Genexp5 { get; set; }

        public short? Department { get; set; }

        public short? Factorynr { get; set; }

        public short? Status { get; set; }

        public string? Guid { get; set; }

        public int? Salesmanref { get; set; }

        public int? Crmstatus { get; set; }

        /// <summary>
        /// Revision, Revisionref, Revisioncode and Revisiontext are independent nullable columns
        /// with no rule tying them together.
        /// </summary>
        public int? Revision { get; set; }

        public int? Revisionref { get; set; }

        public string? Revisioncode { get; set; }

        public string? Revisiontext { get; set; }

        public int? Senderp { get; set; }

        public int? Archive { get; set; }
    }

    #endregion

    #region OrderficheLine tabloları

    public class DvOrderficheline
    {
        public int Logicalref { get; set; }

        /// <summary>
        /// Carries both Ficheref and Ficheno. With no navigation property, relating a line to any
        /// other row is done in queries.
        /// </summary>
        public int? Ficheref { get; set; }

        public int? Stockref { get; set; }

        public short? Linetype { get; set; }

        public short? Trcode { get; set; }

        public DateTime? Date { get; set; }

        public short? Sourceindex { get; set; }

        public short? Factorynr { get; set; }

        public short? Iocode { get; set; }

        public short? Stfichelnno { get; set; }

        public int? Clientref { get; set; }

        public string? Specode { get; set; }

        public double? Amount { get; set; }

        public double? Price { get; set; }

        public double? Currency { get; set; }

        public double? Trrate { get; set; }

        public double? Pricenet { get; set; }

        /// <summary>
        /// Disc1, Disc2, Disc3, Discount, DiscountTotal, Total and Linenet are stored side by side,
        /// and the class derives none from the others.
        /// </summary>
        public double? Disc1 { get; set; }

        public double? Disc2 { get; set; }

        public double? Disc3 { get; set; }

        public double? Discount { get; set; }

        public double? Total { get; set; }

        public double? DiscountTotal { get; set; }

        public double? Linenet { get; set; }

        /// <summary>
        /// Vat, Vatinc, Vatamnt and Vatmatrah are also stored values, with no calculation here.
        /// </summary>
        public double? Vat { get; set; }

        public short? Vatinc { get; set; }

        public double? Vatamnt { get; set; }

        public double? Vatmatrah { get; set; }

        public string? Lineexp { get; set; }

        public int? Uomref { get; set; }

        public int? Usref { get; set; }

        public double? Uinfo1 { get; set; }

        public double? Uinfo2 { get; set; }

        public int? Salesmanref { get; set; }

        public string? Guid { get; set; }

        public string? Ficheno { get; set; }

        public double? Outcost { get; set; }
    }

    #endregion
}
