/*
 * Exercises the management service over HTTP for customer accounts, contacts, prospects, lookup
 * lists, settings, document numbering and the activity log. Each test logs in through the shared
 * fixture and, where a listing depends on existing data, seeds rows first. It then posts JSON
 * bodies and reads resultObject, message, data or code from the parsed reply. All tests in the
 * Servis collection share one database, so every seeded or created value starts with J6. List
 * assertions first narrow results to those values, so rows written by other tests cannot change
 * the outcome.
 */
using System.Net;
using ManagementDataAccess.Models;
using Newtonsoft.Json.Linq;
using Xunit;
using static ManagementService.Tests.ServisFixture;
using static ManagementService.Tests.StandInVeritabani;

namespace ManagementService.Tests;

// Cariler, kişiler, potansiyel müşteriler, tanım listeleri, ayarlar, numaralar ve log (issue 6).
// Paylaşılan veritabanında başka testlerin satırlarından ayırmak için kodlar "J6" ile başlar.
[Collection("Servis")]
public class CariVeTanimlarTests(ServisFixture servis)
{
    /// <summary>
    /// Every test gets its authenticated client here, using the administrator credentials imported
    /// from ServisFixture.
    /// </summary>
    private Task<HttpClient> Yonetici() => servis.GirisYap(YoneticiMail, YoneticiSifre);

    /// <summary>
    /// Takes one string field from each element of a JSON array and keeps only non-null values
    /// starting with J6, in server order, so assertions can compare exact lists. StartsWith here is
    /// case-sensitive, so a value stored as lower-case j6 would be dropped. A missing array makes
    /// Select throw instead of giving an empty list.
    /// </summary>
    private static List<string?> J6(JToken? liste, string alan)
        => liste!.Select(a => (string?)a[alan]).Where(s => s != null && s.StartsWith("J6")).ToList();

    [Fact]
    public async Task CariListesiSuzulurVeCariIdIleOkunur()
    {
        // Only J6C.001 passes every filter used below: J6C.002 fails the city filter, and J6C.003
        // is passive. Activity 0 means active and 1 means passive in this schema.
        Ekle(new ValvonixClcard { Code = "J6C.001", Definition = "Ankara Yapı", City = "ANKARA", Active = 0, Addr1 = "Kızılay", Taxnr = "1234567890" },
             new ValvonixClcard { Code = "J6C.002", Definition = "İzmir Yapı", City = "İZMİR", Active = 0 },
             new ValvonixClcard { Code = "J6C.003", Definition = "Eski Yapı", City = "ANKARA", Active = 1 });
        var istemci = await Yonetici();

        // The search text is lower-case while the codes are upper-case, and the prefix matches all
        // three rows. The single hit therefore shows that the search ignores case and that city
        // and aktiflik narrow the result.
        var liste = (await servis.Post(istemci, "CariKart/CariListele", new { aranan = "j6c.", sehir = "ANKARA", aktiflik = 0 }))["resultObject"];
        var cari = Assert.Single(liste!);
        Assert.Equal("J6C.001", (string?)cari["code"]);

        // The logicalref from the list row is the id for the single-record read, so both endpoints
        // must use the same key. The tuple checks fields that only the seeded row carried.
        var okunan = await servis.Post(istemci, "CariKart/CariGetirId", new { id = (int)cari["logicalref"]! });
        Assert.Equal(("Ankara Yapı", "Kızılay", "1234567890"), ((string?)okunan["resultObject"]!["definition"], (string?)okunan["resultObject"]!["addr1"], (string?)okunan["resultObject"]!["taxnr"]));
    }

    [Fact]
    public async Task CariEklenirGuncellenirKonumuYazilirVeSonrakiKodVerilir()
    {
        var istemci = await Yonetici();
        // The code J6K00041 is chosen so that CariKodVer below must answer J6K00042. The returned
        // logicalref is the key for every later update in this test.
        var yeni = (await servis.Post(istemci, "CariKart/CariEkleGuncelle", new { Code = "J6K00041", Definition = "Yeni Cari" }))["resultObject"]!;
        int id = (int)yeni["logicalref"]!;

        // An update sends only Logicalref plus the changed fields. The expected code J6K00041
        // shows that properties left out of the body are not blanked.
        var guncel = (await servis.Post(istemci, "CariKart/CariEkleGuncelle", new { Logicalref = id, Definition = "Yeni Cari A.Ş.", City = "BURSA" }))["resultObject"]!;
        Assert.Equal(("J6K00041", "Yeni Cari A.Ş.", "BURSA"), ((string?)guncel["code"], (string?)guncel["definition"], (string?)guncel["city"]));
        // pasif (1) yapılan cari yeniden aktif (0) yapılabilir
        await servis.Post(istemci, "CariKart/CariEkleGuncelle", new { Logicalref = id, Active = 1 });
        // Active is read back as a short, so the JSON value must be numeric.
        Assert.Equal((short?)0, (short?)(await servis.Post(istemci, "CariKart/CariEkleGuncelle", new { Logicalref = id, Active = 0 }))["resultObject"]!["active"]);
        // olmayan cari: işlenmeyen hata 500 ve JSON gövde ile döner
        Assert.Equal("An unexpected error occurred while processing the request.", (string?)(await servis.Post(istemci, "CariKart/CariEkleGuncelle", new { Logicalref = int.MaxValue }))["message"]);

        // The coordinates are posted as strings and then checked in the database. The expected
        // BURSA city confirms that the location update left the earlier update's city intact.
        await servis.Post(istemci, "CariKart/CariKonumGuncelle", new { cariId = id, lat = "40.19", lng = "29.06" });
        // A new context is opened after the HTTP call, so Find queries the row the service
        // committed.
        using (var context = new LogoContext())
            Assert.Equal(("40.19", "29.06", "BURSA"), (context.LgClcard.Find(id)!.Latitute, context.LgClcard.Find(id)!.Longitude, context.LgClcard.Find(id)!.City));

        // vergi numarası olmayan (şahıs) carinin LOGOID'i TC kimlik numarasıdır
        var sahis = (await servis.Post(istemci, "CariKart/CariEkleGuncelle", new { Code = "J6T00001", Definition = "Şahıs Cari", Tckno = "10000000146" }))["resultObject"]!;
        Assert.Equal("10000000146", (string?)sahis["logoid"]);

        // J6K00041 already exists, so the next code is J6K00042, keeping five zero-padded digits.
        // No code starts with J6Y, so that prefix starts at J6Y00001.
        Assert.Equal("J6K00042", (string?)(await servis.Post(istemci, "CariKart/CariKodVer", new { Prefix = "J6K" }))["resultObject"]);
        Assert.Equal("J6Y00001", (string?)(await servis.Post(istemci, "CariKart/CariKodVer", new { Prefix = "J6Y" }))["resultObject"]);
        // An empty prefix is refused. The refusal is read from message, not from resultObject.
        Assert.Equal("Lütfen ön ek giriniz. (120.01)", (string?)(await servis.Post(istemci, "CariKart/CariKodVer", new { Prefix = "" }))["message"]);
    }

    [Fact]
    public async Task CariHareketEkstreKapanmayanFaturaVeDetayCariyeVeTariheGoreGelir()
    {
        // The account number is reused as the logicalref of several seeded rows. Each seeded type
        // is a separate set, so the values do not clash.
        const int cari = 60601;
        // Each source gets one row that should appear for this account and range, and one that
        // should not. J6H2 is a year earlier, J6H3 belongs to the next account, and J6F2 is older
        // than the range. The detailed statement rows are seeded with the later-dated one first.
        Ekle(new ValvonixClfline { Logicalref = 60601, Clientref = cari, Date = new DateTime(2024, 3, 1), Tranno = "J6H1", Clspecode = "J6OZEL", SlsmanName = "Ali Veli" },
             new ValvonixClfline { Logicalref = 60602, Clientref = cari, Date = new DateTime(2023, 3, 1), Tranno = "J6H2" },
             new ValvonixClfline { Logicalref = 60603, Clientref = cari + 1, Date = new DateTime(2024, 3, 1), Tranno = "J6H3" },
             new ValvonixCariDetayliEkstre { Logicalref = 60601, Clientref = cari, Date = new DateTime(2024, 5, 1), Tranno = "J6E2" },
             new ValvonixCariDetayliEkstre { Logicalref = 60602, Clientref = cari, Date = new DateTime(2024, 1, 1), Tranno = "J6E1" },
             new ValvonixKapanmayanFaturalar { Logicalref = 60601, Cardref = cari, Date = new DateTime(2024, 2, 1), Ficheno = "J6F1" },
             new ValvonixKapanmayanFaturalar { Logicalref = 60602, Cardref = cari, Date = new DateTime(2022, 2, 1), Ficheno = "J6F2" },
             new ValvonixClcardDetail { Logicalref = cari, Code = "J6D" });
        var istemci = await Yonetici();
        // The dates travel as ISO strings and span one calendar year. The same body serves the
        // movement, statement and open-invoice routes.
        var tarihler = new { cariId = cari, tarih1 = "2024-01-01", tarih2 = "2024-12-31" };

        Assert.Equal(["J6H1"], J6((await servis.Post(istemci, "CariKart/CariHareket", tarihler))["resultObject"], "tranno"));
        // With cariId 0 there is no account filter. The special code and the salesperson name
        // alone must isolate J6H1; J6H3 has neither value.
        Assert.Equal(["J6H1"], J6((await servis.Post(istemci, "CariKart/CariHareket", new { cariId = 0, clSpecode = "J6OZEL", personelAdi = "Ali Veli", tarih1 = "2024-01-01", tarih2 = "2024-12-31" }))["resultObject"], "tranno"));
        // J6E1 must come before J6E2, the reverse of the seeding order, which matches ascending
        // date.
        Assert.Equal(["J6E1", "J6E2"], J6((await servis.Post(istemci, "CariKart/CariDetayliEkstre", tarihler))["resultObject"], "tranno"));
        Assert.Equal(["J6F1"], J6((await servis.Post(istemci, "CariKart/KapanmayanFaturalar", tarihler))["resultObject"], "ficheno"));
        // The detail list is keyed by Id, which here is the account's logicalref.
        Assert.Equal(["J6D"], J6((await servis.Post(istemci, "CariKart/CariDetayListele", new { Id = cari }))["resultObject"], "code"));
    }

    [Fact]
    public async Task CariResmiYuklenipGosterilirResmiOlmayanaBosResimGelir()
    {
        var istemci = await Yonetici();
        // No image is ever uploaded for 60699. The reply must be the fallback JPEG from the assets
        // folder of the test output, compared byte for byte.
        var bos = await istemci.GetAsync("api/CariKart/Resim/60699");
        Assert.Equal("image/jpeg", bos.Content.Headers.ContentType!.MediaType);
        Assert.Equal(File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "assets", "clcard", "resimyok.jpg")), await bos.Content.ReadAsByteArrayAsync());

        // Arbitrary short payload uploaded with an upper-case .PNG extension. The read-back must
        // report image/png and return identical bytes.
        byte[] resim = [0x89, 0x50, 0x4E, 0x47, 6, 6];
        using var form = new MultipartFormDataContent { { new ByteArrayContent(resim), "file", "cari.PNG" } };
        // The upload and display routes both take the account id in the path. The multipart field
        // must be named file.
        Assert.Equal(HttpStatusCode.OK, (await istemci.PostAsync("api/CariKart/ResimYukle/60698", form)).StatusCode);
        var yuklenen = await istemci.GetAsync("api/CariKart/Resim/60698");
        Assert.Equal("image/png", yuklenen.Content.Headers.ContentType!.MediaType);
        Assert.Equal(resim, await yuklenen.Content.ReadAsByteArrayAsync());
        // .jpeg uzantısıyla yüklenen resim de gösterilir
        using var jpegForm = new MultipartFormDataContent { { new ByteArrayContent([0xFF, 0xD8, 6, 6]), "file", "cari.jpeg" } };
        // A second upload to the same account replaces the first. The next read returns the JPEG
        // bytes and content type, not the earlier PNG.
        await istemci.PostAsync("api/CariKart/ResimYukle/60698", jpegForm);
        var jpeg = await istemci.GetAsync("api/CariKart/Resim/60698");
        Assert.Equal("image/jpeg", jpeg.Content.Headers.ContentType!.MediaType);
        Assert.Equal([0xFF, 0xD8, 6, 6], await jpeg.Content.ReadAsByteArrayAsync());

        // An empty file part is refused with 400. The message is compared as the raw body text,
        // not as JSON.
        using var bosForm = new MultipartFormDataContent { { new ByteArrayContent([]), "file", "bos.jpg" } };
        var red = await istemci.PostAsync("api/CariKart/ResimYukle/60698", bosForm);
        Assert.Equal((HttpStatusCode.BadRequest, "Yüklenecek dosya bulunamadı."), (red.StatusCode, await red.Content.ReadAsStringAsync()));
    }

    [Fact]
    public async Task KisiEklenirOkunurVeCarininAktifKisileriListelenir()
    {
        var istemci = await Yonetici();
        // The created contact's id comes back in resultObject and feeds the single-record read.
        var kisi = (await servis.Post(istemci, "CariKart/KisiEkleGuncelle", new { AdSoyad = "J6 Ayşe Yılmaz", MusteriId = 60604, Durum = true }))["resultObject"]!;
        var okunan = (await servis.Post(istemci, "CariKart/KisiGetirId", new { id = (int)kisi["id"]! }))["resultObject"]!;
        Assert.Equal((60604, true), ((int)okunan["musteriId"]!, (bool)okunan["durum"]!));

        // Two contacts are seeded for the same account, one with Durum false. With aktiflik true,
        // exactly one J6 name is expected.
        Ekle(new ValvonixKisiler { Id = 60604, AdSoyad = "J6 Ayşe Yılmaz", MusteriId = 60604, Durum = true },
             new ValvonixKisiler { Id = 60605, AdSoyad = "J6 Eski Kişi", MusteriId = 60604, Durum = false });
        var liste = (await servis.Post(istemci, "CariKart/KisiListele", new { cariId = 60604, aktiflik = true }))["resultObject"];
        Assert.Equal(["J6 Ayşe Yılmaz"], J6(liste, "adSoyad"));
    }

    [Fact]
    public async Task PotansiyelMusteriEklenirPlaceIdIleGuncellenirVeSuzulur()
    {
        var istemci = await Yonetici();
        // Only J6P1 carries a Placeid, and the third post reuses it.
        await servis.Post(istemci, "Belge/PotansiyelMusteriEkle", new { Code = "J6P1", Definition = "kafe", Sector = "gida", Placeid = "J6-YER-1" });
        await servis.Post(istemci, "Belge/PotansiyelMusteriEkle", new { Code = "J6P2", Definition = "otel", Sector = "turizm" });
        // aynı Placeid ile gelen yeniden eklenmez, var olan döner
        var ayni = await servis.Post(istemci, "Belge/PotansiyelMusteriEkle", new { Code = "J6P3", Placeid = "J6-YER-1" });
        Assert.Equal("J6P1", (string?)ayni["resultObject"]!["code"]);

        // The update is addressed by Placeid alone, without the prospect's code or key.
        await servis.Post(istemci, "Belge/PotansiyelMusteriBilgiGuncelle", new { Placeid = "J6-YER-1", Telnr1 = "5550001122" });
        // The prefix J6P also matches J6P2, and the sector filter is upper-case while the stored
        // sector is lower-case. The single result shows a case-insensitive sector match that
        // excludes the other prospect; J6P3 was never stored.
        var liste = (await servis.Post(istemci, "Belge/PotansiyelMusteriListele", new { aranan = "J6P", sector = "GIDA" }))["resultObject"];
        var pt = Assert.Single(liste!);
        Assert.Equal(("J6P1", "kafe", "5550001122"), ((string?)pt["code"], (string?)pt["definition"], (string?)pt["telnr1"]));
    }

    [Fact]
    public async Task TanimListeleriSuzulerekGelir()
    {
        // Where a lookup has a filter, it gets a row that should appear and one that should not: a
        // warehouse of firm 2, passive (Active 1) payment plan, cash box and ship address, and a
        // bank account without the POS special code.
        Ekle(new LCapiWhouse { Firmnr = 1, Nr = 61, Name = "J6 Depo" }, new LCapiWhouse { Firmnr = 2, Nr = 62, Name = "J6 Başka Firma" },
             new LgPayplan { Code = "J6OP", Active = 0 }, new LgPayplan { Code = "J6OP-P", Active = 1 },
             new LgBankacc { Code = "J6B-POS", Specode = "POS", Active = 0 }, new LgBankacc { Code = "J6B", Specode = "", Active = 0 },
             new LgKscard { Code = "J6KS", Active = 0 }, new LgKscard { Code = "J6KS-P", Active = 1 },
             new LgSpecode { Specode = "J6SP", Definition = "j6 bölge" },
             new DvTasarim { ModulId = 606, Tasarim = "J6 fatura" }, new DvTasarim { ModulId = 607, Tasarim = "J6 irsaliye" },
             new LgShipinfo { Logicalref = 60606, Clientref = 60606, Name = "J6 Şantiye", Addr1 = "Organize Sanayi", Active = 0 }, new LgShipinfo { Logicalref = 60607, Clientref = 60606, Active = 1 },
             new ValvonixSlsman { Logicalref = 60606, Code = "J6SE", Definition = "Satışçı" }, new DvExtra { Aciklama = "J6 ekstra" },
             new LCapiuser { Logicalref = 60606, Nr = 66, Name = "J6 Logo" }, new LShpagent { Logicalref = 60606, Code = "J6NAK", Title = "J6 Nakliyat" }, new DvTeraziDegerleri { Id = 60606, OnEk = 27, Deger = 6 });
        var istemci = await Yonetici();
        // Local helper that posts a body and returns only resultObject, which keeps each assertion
        // on one line.
        async Task<JToken?> Liste(string yol, object govde) => (await servis.Post(istemci, yol, govde))["resultObject"];

        Assert.Equal(["J6 Depo"], J6(await Liste("Tanimlar/DepoListesi", new { }), "name"));
        Assert.Equal(["J6OP"], J6(await Liste("Tanimlar/OdemePlanListesi", new { }), "code"));
        Assert.Equal(["J6B-POS"], J6(await Liste("Tanimlar/BankaListesi", new { }), "code"));
        Assert.Equal(["J6KS"], J6(await Liste("Tanimlar/KasaListesi", new { }), "code"));
        // The search text is built by lower-casing an upper-case phrase. It must match the
        // definition stored in lower case.
        Assert.Equal(["J6SP"], J6(await Liste("Tanimlar/SpecodeListele", new { aranan = "J6 BÖLGE".ToLower() }), "specode"));
        // modulId selects the design rows; the row for module 607 must not appear.
        Assert.Equal(["J6 fatura"], J6(await Liste("Tanimlar/TasarimListesi", new { modulId = 606 }), "tasarim"));
        // Ship addresses are compared as name/address pairs with no J6 filter. The account must
        // therefore have exactly one active address; the passive one has no name.
        Assert.Equal([("J6 Şantiye", "Organize Sanayi")], (await Liste("Tanimlar/SevkiyatAdresleri", new { cariId = 60606 }))!.Select(a => ((string?)a["name"], (string?)a["addr1"])));
        Assert.Equal(["J6SE"], J6(await Liste("Belge/SatisElemaniListele", new { aranan = "j6s" }), "code"));
        Assert.Equal(["J6 ekstra"], J6(await Liste("Belge/ExtraListele", new { aranan = "j6 eks" }), "aciklama"));
        Assert.Equal(["J6 Logo"], J6(await Liste("Tanimlar/LogoKullaniciListesi", new { }), "name"));
        Assert.Equal(["J6 Nakliyat"], J6(await Liste("Tanimlar/TasiyiKodlari", new { }), "title"));
        // Contains is used because these rows carry no J6 text to filter on. The id and prefix
        // number identify the seeded row.
        Assert.Contains((await Liste("Tanimlar/TeraziDegerleri", new { }))!, a => (int)a["id"]! == 60606 && (int)a["onEk"]! == 27);
    }

    [Fact]
    public async Task GirisYapmadanSatisElemanlariVeAktifKasalarListelenir()
    {
        Ekle(new ValvonixSlsman { Logicalref = 60607, Code = "J6NA-SE" }, new LgKscard { Code = "J6NA-KS", Active = 0 }, new LgKscard { Code = "J6NA-P", Active = 1 });
        // A client created straight from the factory has no login, so these NoAuth routes must
        // answer without a session.
        var anonim = servis.Fabrika.CreateClient();

        Assert.Contains("J6NA-SE", J6((await servis.Post(anonim, "NoAuth/SatisElemaniListele", new { }))["resultObject"], "code"));
        // Only active cash boxes (Active 0) are expected: J6NA-KS is listed and the passive J6NA-P
        // is not.
        var kasalar = J6((await servis.Post(anonim, "NoAuth/KasaListesi", new { }))["resultObject"], "code");
        Assert.Contains("J6NA-KS", kasalar);
        Assert.DoesNotContain("J6NA-P", kasalar);
    }

    [Fact]
    public async Task FirmaBilgileriBaglantiDizesiniVermezAyarEklenirGuncellenirListelenir()
    {
        var istemci = await Yonetici();
        // The firm info must expose the firm number but contain no connectionString property at
        // all.
        var firma = (JObject)(await servis.Post(istemci, "Tanimlar/FirmaBilgileri", new { }))["resultObject"]!;
        Assert.Equal("001", (string?)firma["firmaNo"]);
        Assert.Null(firma["connectionString"]);

        // A setting is created without an Id and updated by sending the returned Id. AyarlarJson
        // is stored as raw JSON text.
        var ayar = (await servis.Post(istemci, "Tanimlar/AyarEkleGuncelle", new { AyarlarJson = "{\"J6Url\":\"a\"}", Aciklama = "j6" }))["resultObject"]!;
        int id = (int)ayar["id"]!;
        await servis.Post(istemci, "Tanimlar/AyarEkleGuncelle", new { Id = id, AyarlarJson = "{\"J6Url\":\"b\"}", Aciklama = "j6" });
        Assert.Equal("{\"J6Url\":\"b\"}", (string?)(await servis.Post(istemci, "Tanimlar/AyarGetirId", new { id }))["resultObject"]!["ayarlarJson"]);
        // The upper-case search term matches the J6Url key inside the stored JSON text. Only this
        // test's setting id may come back.
        var liste = (await servis.Post(istemci, "Tanimlar/AyarListele", new { aranan = "J6URL" }))["resultObject"];
        Assert.Equal([id], liste!.Select(a => (int)a["id"]!));
    }

    [Fact]
    public async Task SonrakiBelgeNumarasiVarOlanlarinEnBuyugundenSonraGelir()
    {
        // The order rows with trcode 1 reach 000000012, while the 099 row has trcode 2. The quote
        // with an _R suffix does not raise the next quote number. Of the bank fiches, only the one
        // with trcode 70 counts.
        Ekle(new LgOrfiche { Trcode = 1, Ficheno = "J6S000000007" }, new LgOrfiche { Trcode = 1, Ficheno = "J6S000000012" }, new LgOrfiche { Trcode = 2, Ficheno = "J6S000000099" },
             new LgStfiche { Trcode = 8, Ficheno = "J6T0000005" },
             new LgInvoice { Trcode = 8, Ficheno = "J6F000000003" },
             new DvOrderfiche { Trcode = 1, Ficheno = "J6Q000000004" }, new DvOrderfiche { Trcode = 1, Ficheno = "J6Q000000009_R" },
             new LgClfline { Trcode = 1, Tranno = "J6KF000000004" },
             new LgBnfiche { Ficheno = "J6N00000002" },
             new LgClfiche { Trcode = 70, Ficheno = "J6BF000000008" }, new LgClfiche { Trcode = 1, Ficheno = "J6BF000000020" });
        var istemci = await Yonetici();
        // Numbering routes reply under either data or code, and this helper returns whichever is
        // present. trCode defaults to 0 for routes that ignore it.
        async Task<string?> Numara(string yol, string onEki, int trCode = 0)
        {
            var cevap = await servis.Post(istemci, yol, new { OnEki = onEki, TrCode = trCode });
            return (string?)(cevap["data"] ?? cevap["code"]);
        }

        // The highest trcode-1 order under J6S is J6S000000012, so the next one is J6S000000013.
        Assert.Equal("J6S000000013", await Numara("Belge/SiparisNumaraVer", "J6S", 1));
        // satış siparişinin numarası alış siparişlerinden (J6S000000099) alınmaz
        Assert.Equal("J6S000000012", (string?)(await servis.Post(istemci, "Belge/FisNumarasiGetir", new { mType = 1, trCode = 1, accepteInv = 0, onEk = "J6S" }))["resultObject"]);
        // J6T0000005 is the only stock fiche under J6T, so the next is J6T0000006.
        Assert.Equal("J6T0000006", await Numara("Belge/StokFisNumaraVer", "J6T", 8));
        Assert.Equal("J6F000000004", await Numara("Belge/FaturaNumaraVer", "J6F", 8));
        // No invoice starts with J6Z, so numbering starts at 1, padded to twelve characters.
        Assert.Equal("J6Z000000001", await Numara("Belge/FaturaNumaraVer", "J6Z", 8));
        Assert.Equal("J6Q000000005", await Numara("Belge/TeklifNumaraVer", "J6Q", 1));
        // The cash fiche number follows the Tranno of the account-movement rows, not a Ficheno
        // column.
        Assert.Equal("J6KF000000005", await Numara("Tanimlar/KasaFisNoGetir", "J6KF"));
        Assert.Equal("J6N00000003", await Numara("Tanimlar/BnficheNoGetir", "J6N"));
        // Only the trcode-70 bank fiche counts: J6BF000000008 leads to J6BF000000009, even though
        // J6BF000000020 exists with trcode 1.
        Assert.Equal("J6BF000000009", await Numara("Tanimlar/BankaFisNoGetir", "J6BF", 70));
        Assert.Equal("J6BX000000001", await Numara("Tanimlar/BankaFisNoGetir", "J6BX", 70));
        // ön ek gönderilmezse kodun varsayılanı (FaturaNumaraVer: DAVF)
        Assert.StartsWith("DAVF", (string?)(await servis.Post(istemci, "Belge/FaturaNumaraVer", new { TrCode = 8 }))["data"]);
    }

    [Fact]
    public async Task LogKaydiEklenirVeCariyeGoreListelenir()
    {
        var istemci = await Yonetici();
        // Two entries for different accounts, both posted without PtId or LogTipi.
        await servis.Post(istemci, "Tanimlar/LogKaydiEkle", new { Logs = "J6 cari arandı", CariId = 60608, KullaniciId = 1 });
        await servis.Post(istemci, "Tanimlar/LogKaydiEkle", new { Logs = "J6 başka cari", CariId = 60609, KullaniciId = 1 });

        // Filtering by account 60608 must drop the other account's entry. The returned row shows
        // that an entry posted without PtId is stored with -1 and gets logTipi 1.
        var log = Assert.Single((await servis.Post(istemci, "Tanimlar/LogListele", new { cariId = 60608, ptId = -1 }))["resultObject"]!);
        Assert.Equal(("J6 cari arandı", 1, -1), ((string?)log["logs"], (int)log["logTipi"]!, (int)log["ptId"]!));
    }
}
