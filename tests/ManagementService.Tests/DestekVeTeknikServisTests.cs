// Issue 10: destek talepleri, uzak destek, çağrılar (Telsam), notlar, ajanda, projeler, müşteri-ürün ilişkileri,
// asansörler, tüpler, dokümanlar, kategoriler. VALVONIX_ görünümleri stand-in'de tablodur: liste işleri için satırlar oraya konur.
using ManagementDataAccess.Models;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json.Linq;
using Xunit;
using static ManagementService.Tests.ServisFixture;
using static ManagementService.Tests.StandInVeritabani;

namespace ManagementService.Tests;

[Collection("Servis")]
public class DestekVeTeknikServisTests(ServisFixture servis)
{
    /// <summary>
    /// Shared search range for list endpoints. Every row seeded with a date in this class falls
    /// inside it.
    /// </summary>
    static readonly DateTime T1 = new(2024, 1, 1), T2 = new(2026, 12, 31);

    /// <summary>
    /// Administrator login used at the start of each test.
    /// </summary>
    Task<HttpClient> Giris() => servis.GirisYap(YoneticiMail, YoneticiSifre);

    /// <summary>
    /// Returns resultObject with no null check. When it is missing, the caller fails with a null
    /// reference on the next index.
    /// </summary>
    static JToken Sonuc(JObject cevap) => cevap["resultObject"]!;

    [Fact]
    public async Task TalepEklenirDetayiYazilirDurumuVeKapanmasiGuncellenir()
    {
        var c = await Giris();
        // Creation returns the new row in resultObject. Its id drives every later call in this
        // test.
        int id = (int)Sonuc(await servis.Post(c, "Belge/TalepEkleGuncelle", new { talep = "J10 talep", tur = 1, baslamaTarihi = new DateTime(2025, 2, 1) }))["id"]!;
        Assert.Equal("J10 talep", (string?)Sonuc(await servis.Post(c, "Belge/TalepGetirId", new { id }))["talep"]);

        await servis.Post(c, "Belge/TalepDetayEkleGuncelle", new { talepId = id, talepAciklama = "arandı" });
        // Details are listed by fisId, the parent request's id, and exactly one must exist.
        Assert.Equal("arandı", (string?)Assert.Single(Sonuc(await servis.Post(c, "Belge/TalepDetayListele", new { fisId = id })))["talepAciklama"]);

        // Status and closing both take the id as a string. The status reply sits under data, not
        // resultObject.
        Assert.Equal(2, (int)(await servis.Post(c, "Belge/TalepDurumGuncelle", new { id = id.ToString(), durum = 2 }))["data"]!["durum"]!);
        await servis.Post(c, "Belge/TalepKapanma", new { id = id.ToString(), durum = 1 });
        // The database is read directly after both calls. The closing call's durum value 1 ends up
        // in Kapandi, while Durum keeps the 2 set by the status call.
        using var context = new LogoContext();
        var talep = context.Set<DvTalepler>().Single(t => t.Id == id);
        Assert.Equal((2, 1), (talep.Durum, talep.Kapandi));
    }

    [Fact]
    public async Task TalepListesiKapananTalepleriYalnizIstenirseGetirir()
    {
        // Two type-4 requests with the same text prefix, one of them closed (Kapandi 1).
        Ekle(new ValvonixTalep { Id = 91001, Talep = "J10 açık", Tur = 4, BaslamaTarihi = new DateTime(2025, 3, 1) },
             new ValvonixTalep { Id = 91002, Talep = "J10 kapalı", Tur = 4, Kapandi = 1, BaslamaTarihi = new DateTime(2025, 3, 2) });
        var c = await Giris();
        // kapandi is posted as null or true. Null yields only the open request, and true yields
        // both, so true means closed requests are included, not that only they are returned.
        async Task<string[]> Liste(bool? kapandi) => Sonuc(await servis.Post(c, "Belge/TalepListele",
            new { cariId = 0, tur = 4, personelId = 0, aranan = "j10", tarih1 = T1, tarih2 = T2, kapandi })).Select(t => (string)t["talep"]!).ToArray();

        Assert.Equal(["J10 açık"], await Liste(null));
        Assert.Equal(2, (await Liste(true)).Length);
    }

    [Fact]
    public async Task UzakDestekIpIleMusteriyeBaglanirDetayiYazilirListelenir()
    {
        // The entity instance is kept so its Id can be read after seeding and used as the key of
        // the detail call.
        var destek = new DvUzakDestek { Tip = "10.10.0.10", Dt = new DateTime(2025, 1, 5) };
        Ekle(destek, new ValvonixUzakDestek { Id = 92001, MusteriAdi = "J10 Uzak Müşteri", Tarih = new DateTime(2025, 1, 5) });
        var c = await Giris();

        // The ip update reports in data.count how many records it changed. Exactly one seeded
        // record carries that ip in Tip.
        Assert.Equal(1, (int)(await servis.Post(c, "Belge/UzakDestekIpGuncelle", new { ip = "10.10.0.10", MusteriId = 55 }))["data"]!["count"]!);
        // The detail reply nests the saved record under a property named id.
        var detay = await servis.Post(c, "Belge/UzakDestekDetayEkle", new { Id = destek.Id, TalepDetay = "kurulum", MusteriId = 55, IlgiliId = 3, durum = 1, talepSonuc = "bitti" });
        Assert.Equal("kurulum", (string?)detay["id"]!["talepDetay"]);
        Assert.Equal(55, (int)detay["id"]!["musteriId"]!);

        // No account filter is used (cariId 0). The lower-case search must match the seeded
        // customer name exactly once.
        var liste = Sonuc(await servis.Post(c, "Belge/UzakDestekListele", new { cariId = 0, aranan = "j10 uzak", tarih1 = T1, tarih2 = T2 }));
        Assert.Equal(92001, (int)Assert.Single(liste)["id"]!);
    }

    [Fact]
    public async Task TelsamCagrilariIstenenTarihlerArasindaAktarilirKaydiGelir()
    {
        // DV ayar satırı Telsam stand-in'ine bakar (ilk satır okunur: varsa ona eklenir)
        using (var context = new LogoContext())
        {
            // Takes the lowest-id settings row, or adds one if the table is empty. The connection
            // keys are merged into its JSON so other keys survive, and the URL points at a route
            // on the test server itself.
            var ayar = context.Set<DvSettings>().OrderBy(a => a.Id).FirstOrDefault() ?? context.Set<DvSettings>().Add(new DvSettings { AyarlarJson = "{}" }).Entity;
            var json = JObject.Parse(ayar.AyarlarJson ?? "{}");
            json["TelsamUrl"] = servis.SunucuAdresi + "/telsam";
            json["TelsamKullaniciAdi"] = "telsam";
            json["TelsamSifre"] = "telsam123";
            ayar.AyarlarJson = json.ToString();
            context.SaveChanges();
        }
        var c = await Giris();

        // stubs/cagrilar.json: 10.01.2025'te 1001-1003, 11.01.2025'te 1004
        await servis.Post(c, "Belge/TelsamCagrilariAktar", new { tarih1 = new DateTime(2025, 1, 10), tarih2 = new DateTime(2025, 1, 10, 23, 59, 0) });
        // Only calls 1001 to 1003 fall on the requested day. The query reaches 1005, so a wrongly
        // imported 1004 from the next day would show up.
        using (var context = new LogoContext())
        {
            var cagrilar = context.Set<DvCagrilar>().Where(a => a.Logicalref >= 1001 && a.Logicalref <= 1005).OrderBy(a => a.Logicalref).ToList();
            Assert.Equal(new long?[] { 1001, 1002, 1003 }, cagrilar.Select(a => a.Logicalref));
            Assert.Equal(new DateTime(2025, 1, 10, 9, 30, 0), cagrilar[0].Tarih);
            // Call time, direction, caller number and duration are copied from the first call of
            // the served data.
            Assert.Equal(("Gelen", "5321112233", 95d), (cagrilar[0].AramaTip, cagrilar[0].Arayan, cagrilar[0].KonusmaSuresi));
        }

        // This route takes a raw JSON body with cagriId as a string. It answers with an audio/mpeg
        // download whose file name joins the call's timestamp and id.
        var kayit = await c.PostAsync("api/Belge/TelsamAramaKaydiGetir", new StringContent("{\"cagriId\":\"1001\"}", System.Text.Encoding.UTF8, "application/json"));
        Assert.Equal(("audio/mpeg", "20250110-093000-1001.mp3"), (kayit.Content.Headers.ContentType!.MediaType, kayit.Content.Headers.ContentDisposition!.FileName));
        Assert.Equal(0xFF, (await kayit.Content.ReadAsByteArrayAsync())[0]);

        // This detail route answers under data, unlike the remote-support detail route, which
        // nests under id.
        var detay = await servis.Post(c, "Belge/CagriKayitDetayEkle", new { Id = 1001, TalepDetay = "fiyat sordu", MusteriId = 77, IlgiliId = 2, durum = 1, talepSonuc = "teklif" });
        Assert.Equal(77, (int)detay["data"]!["musteriId"]!);
    }

    [Fact]
    public async Task CagriKayitlariListelenirVeGetirilir()
    {
        Ekle(new ValvonixCagrilar { Logicalref = 93001, MusteriAdi = "J10 Arayan", Tarih = new DateTime(2025, 4, 1), Arayan = "5550001" },
             new ValvonixCagrilar { Logicalref = 93002, MusteriAdi = "J10 Arayan", Tarih = new DateTime(2025, 4, 2), Durum = 1 });
        var c = await Giris();

        var liste = Sonuc(await servis.Post(c, "Belge/CagriKayitlariListele", new { cariId = 0, aranan = "j10 arayan", tarih1 = T1, tarih2 = T2 }));
        Assert.Equal(93001, (int)Assert.Single(liste)["logicalref"]!); // işlenmiş (durum 1) çağrı yalnız durum=true ile gelir
        // The single-call read takes the call's logicalref as id, and its arayan field returns the
        // seeded caller number.
        Assert.Equal("5550001", (string?)Sonuc(await servis.Post(c, "Belge/CagriGetirId", new { id = 93001 }))["arayan"]);
    }

    [Fact]
    public async Task NotEklenirListelenirSilinir()
    {
        // The listing reads the seeded row, while the note created through the API is the one
        // deleted. The list must hold exactly one row, so the created note does not appear in it.
        Ekle(new ValvonixNotlarim { Id = 94001, Aciklama = "J10 görünüm notu", CariId = 940, KullaniciId = 9, CariAdi = "X", Kodu = "X" });
        var c = await Giris();
        int id = (int)Sonuc(await servis.Post(c, "Belge/NotEkle", new { aciklama = "J10 not", cariId = 940, kullaniciId = 9 }))["id"]!;

        Assert.Equal(94001, (int)Assert.Single(Sonuc(await servis.Post(c, "Belge/NotListele", new { aranan = "", kullaniciId = 9, cariId = 940 })))["id"]!);
        // Deletion takes the key under the name logicalref, even though the note's key field is
        // id.
        await servis.Post(c, "Belge/NotSil", new { logicalref = id });
        using var context = new LogoContext();
        Assert.False(context.Set<DvNotlarim>().Any(n => n.Id == id));
    }

    [Fact]
    public async Task AjandaEklenirGununeGoreListelenirDurumuGuncellenirSilinir()
    {
        var c = await Giris();
        // Two entries for the same user on consecutive days, so the day filter below has something
        // to exclude.
        int id = (int)Sonuc(await servis.Post(c, "Belge/AjandaEkle", new { kullanici = 951, tarih = new DateTime(2025, 5, 6, 10, 0, 0), konu = "J10 ziyaret" }))["id"]!;
        await servis.Post(c, "Belge/AjandaEkle", new { kullanici = 951, tarih = new DateTime(2025, 5, 7, 10, 0, 0), konu = "J10 ertesi gün" });

        // gün json tarihi olarak gelir (Newtonsoft onu DateTime okur)
        var liste = Sonuc(await servis.Post(c, "Belge/AjandaListele", new { fisId = new DateTime(2025, 5, 6), kullaniciId = 951 }));
        // fisId carries the day, and only the first entry is expected back.
        Assert.Equal(id, (int)Assert.Single(liste)["id"]!);

        // The status update reply sits under data and echoes the result text.
        var durum = await servis.Post(c, "Belge/AjandaDurumGuncelle", new { Id = id, Durum = 2, Sonuc = "görüşüldü" });
        Assert.Equal("görüşüldü", (string?)durum["data"]!["sonuc"]);
        await servis.Post(c, "Belge/AjandaSil", new { id });
        using var context = new LogoContext();
        Assert.False(context.Set<DvAjanda>().Any(a => a.Id == id));
    }

    [Fact]
    public async Task ProjeEklenirGetirilirListelenir()
    {
        Ekle(new ValvonixProject { Logicalref = 95001, Code = "J10PRJ", Name = "J10 Proje" });
        var c = await Giris();
        // A project is created through the API next to the seeded one. The search for j10prj
        // matches only the seeded code, because J10P does not contain it.
        int id = (int)Sonuc(await servis.Post(c, "Belge/ProjeEkleGuncelle", new { code = "J10P", name = "Yeni proje" }))["logicalref"]!;

        Assert.Equal("J10P", (string?)Sonuc(await servis.Post(c, "Belge/ProjeGetirId", new { id }))["code"]);
        Assert.Equal(95001, (int)Assert.Single(Sonuc(await servis.Post(c, "Belge/ProjeListele", new { aranan = "j10prj" })))["logicalref"]!);
    }

    [Fact]
    public async Task MusteriUrunIliskisiVeAktivitesiEklenirGetirilirSilinir()
    {
        // The same customer name appears twice with different Durumu, so aktiflik true must return
        // only 96001.
        Ekle(new ValvonixMusteriUrunIliskisi { Id = 96001, CariAdi = "J10 Ortak", BitisTarihi = new DateTime(2025, 6, 1), Durumu = true },
             new ValvonixMusteriUrunIliskisi { Id = 96002, CariAdi = "J10 Ortak", BitisTarihi = new DateTime(2025, 6, 1), Durumu = false });
        var c = await Giris();
        int id = (int)Sonuc(await servis.Post(c, "Belge/MusteriUrunEkleGuncelle", new { stokId = 5, cariId = 960, miktar = 2.0, durumu = true }))["id"]!;
        Assert.Equal(960, (int)Sonuc(await servis.Post(c, "Belge/UrunIliskiGetirId", new { id }))["cariId"]!);

        // The activity hangs off the relation via musteriUrunId. It is deleted first, and both
        // removals are then checked in the database.
        int aktivite = (int)Sonuc(await servis.Post(c, "Belge/MusteriUrunAktiviteEkleGuncelle", new { musteriUrunId = id, aciklama = "bakım" }))["id"]!;
        await servis.Post(c, "Belge/MusteriUrunAktiviteSil", new { logicalref = aktivite });
        await servis.Post(c, "Belge/MusteriUrunSil", new { id });
        using (var context = new LogoContext())
        {
            Assert.False(context.Set<DvMusteriUrunIliskisi>().Any(a => a.Id == id));
            Assert.False(context.Set<DvMusteriUrunIliskisiAktiviteler>().Any(a => a.Id == aktivite));
        }

        var liste = Sonuc(await servis.Post(c, "Belge/MusteriIliskiListele", new { cariId = 0, aranan = "j10 ortak", tarih1 = T1, tarih2 = T2, aktiflik = true }));
        Assert.Equal(96001, (int)Assert.Single(liste)["id"]!);
    }

    [Fact]
    public async Task BakimiYaDaArizasiOlanAsansorSilinmez()
    {
        var c = await Giris();
        int asansor = (int)Sonuc(await servis.Post(c, "Belge/AsansorEkleGuncelle", new { cariId = 970, sicilNo = "J10-S1" }))["id"]!;
        Assert.Equal("J10-S1", (string?)Sonuc(await servis.Post(c, "Belge/AsansorGetirId", new { id = asansor }))["sicilNo"]);

        int bakim = (int)Sonuc(await servis.Post(c, "Belge/AsansorBakimEkleGuncelle", new { asansorId = asansor, fisNo = "J10-B1", durumu = false }))["id"]!;
        // The maintenance status route reports success as a top-level bool.
        Assert.True((bool)(await servis.Post(c, "Belge/AsansorBakimDurumGuncelle", new { Id = bakim, Durum = true }))["success"]!);
        // The later read must show both Durumu from the status call and IrsaliyeNo from this
        // accounting call.
        await servis.Post(c, "Belge/AsansorBakimMuhasebeGuncelle", new { Id = bakim, Muhasebelesme = 1, IrsaliyeRef = 5, IrsaliyeNo = "IRS-B" });
        var b = Sonuc(await servis.Post(c, "Belge/AsansorBakimGetirId", new { id = bakim }));
        Assert.Equal((true, "IRS-B"), ((bool)b["durumu"]!, (string?)b["irsaliyeNo"]));

        int ariza = (int)Sonuc(await servis.Post(c, "Belge/AsansorArizaEkleGuncelle", new { asansorId = asansor, arizaAciklama = "kapı" }))["id"]!;
        await servis.Post(c, "Belge/AsansorArizaMuhasebeGuncelle", new { Id = ariza, Muhasebelesme = 1, IrsaliyeRef = 6, IrsaliyeNo = "IRS-A" });
        Assert.Equal("IRS-A", (string?)Sonuc(await servis.Post(c, "Belge/AsansorArizaGetirId", new { id = ariza }))["irsaliyeNo"]);

        // Deletion is tried after each dependent record is removed. It is refused while the
        // maintenance or fault record exists and succeeds only once both are gone.
        Assert.False((bool)(await servis.Post(c, "Belge/AsansorSil", new { logicalref = asansor }))["sonuc"]!);
        await servis.Post(c, "Belge/AsansorBakimSil", new { logicalref = bakim });
        Assert.False((bool)(await servis.Post(c, "Belge/AsansorSil", new { logicalref = asansor }))["sonuc"]!);
        await servis.Post(c, "Belge/AsansorArizaSil", new { logicalref = ariza });
        Assert.True((bool)(await servis.Post(c, "Belge/AsansorSil", new { logicalref = asansor }))["sonuc"]!);
    }

    [Fact]
    public async Task AsansorBakimArizaPanoVeEkipListeleri()
    {
        // One elevator with one maintenance record and one fault record, plus a dashboard row and
        // a team-tracking row.
        Ekle(new ValvonixAsansorler { Id = 98001, SicilNo = "J10-L1", Definition = "J10 Apartman" },
             new ValvonixAsansorBakim { Id = 98002, FisNo = "J10-LB", AsansorId = 98001, BakimTarihi = new DateTime(2025, 7, 1), Durumu = false },
             new ValvonixAsansorAriza { Logicalref = 98003, AsnId = 98003, ArizaFisNo = "J10-LA", AsansorId = 98001, ArizaTarihi = new DateTime(2025, 7, 2), Durum = false },
             new ValvonixAsansorDashboard { AsansorSayisi = 42 },
             new ValvonixAsansorEkipTakip { Personel = "Ali", Kodu = "C1", Müşteri = "J10 Ekip Müşteri" });
        var c = await Giris();

        Assert.Equal(98001, (int)Assert.Single(Sonuc(await servis.Post(c, "Belge/AsansorListele", new { sicilNo = "J10-L1" })))["id"]!);
        // 200'den fazla eşleşen asansör kesilmeden gelir
        Ekle(Enumerable.Range(98100, 201).Select(i => (object)new ValvonixAsansorler { Id = i, SicilNo = "J10-T" + i, Definition = "J10 Toplu Site" }).ToArray());
        // 201 matching rows are seeded, so a cap of 200 would show as a count of 200.
        Assert.Equal(201, Sonuc(await servis.Post(c, "Belge/AsansorListele", new { aranan = "j10 toplu" })).Count());
        // One filter object serves both the maintenance and fault lists. With aktiflik true, both
        // still return records whose Durumu or Durum is false.
        var filtre = new { aranan = "", asansorId = 98001, tarih1 = T1, tarih2 = T2, aktiflik = true };
        Assert.Equal(98002, (int)Assert.Single(Sonuc(await servis.Post(c, "Belge/AsansorBakimListele", filtre)))["id"]!);
        Assert.Equal(98003, (int)Assert.Single(Sonuc(await servis.Post(c, "Belge/AsansorArizaListele", filtre)))["asnId"]!);
        // Contains is used because dashboard rows carry no J10 text; the seeded count identifies
        // the row.
        Assert.Contains(Sonuc(await servis.Post(c, "Belge/AsansorDashboard", new { })), d => (int?)d["asansorSayisi"] == 42);
        Assert.Single(Sonuc(await servis.Post(c, "Belge/AsansorEkipTakip", new { aranan = "j10 ekip" })));
    }

    [Fact]
    public async Task TupEklenirGuncellenir()
    {
        var c = await Giris();
        // Created, then updated by sending the returned id with the same serial number. Single
        // would throw on a duplicate, so the update must change the one row in place.
        int id = (int)Sonuc(await servis.Post(c, "Belge/TupEkleGuncelle", new { erpSeriNo = "J10-TUP", tupTestBasinci = "200" }))["id"]!;
        await servis.Post(c, "Belge/TupEkleGuncelle", new { id, erpSeriNo = "J10-TUP", tupTestBasinci = "250" });
        using var context = new LogoContext();
        Assert.Equal("250", context.Set<DvTupler>().Single(t => t.ErpSeriNo == "J10-TUP").TupTestBasinci);
    }

    [Fact]
    public async Task DokumanEklenirListelenirGetirilirSilinir_KetsDosyalariOkunur()
    {
        var c = await Giris();
        // Newtonsoft serializes the byte array as a base64 string. DokumanGetir returns the stored
        // bytes in the same form.
        int id = (int)Sonuc(await servis.Post(c, "Tanimlar/DokumanEkle", new { tur = 3, cariId = 990, kaynakId = 991, dokuman = new byte[] { 1, 2, 3 }, aciklama = "J10 sözleşme" }))["id"]!;
        Assert.Equal(id, (int)Assert.Single(Sonuc(await servis.Post(c, "Tanimlar/DokumanListele", new { aranan = "", kaynakId = 991, tur = 3, cariId = 990 })))["id"]!);
        Assert.Equal("AQID", (string?)Sonuc(await servis.Post(c, "Tanimlar/DokumanGetir", new { id }))["dokuman"]);
        await servis.Post(c, "Tanimlar/DokumanSil", new { id });
        // After deletion, the same filter returns an empty array.
        Assert.Empty(Sonuc(await servis.Post(c, "Tanimlar/DokumanListele", new { aranan = "", kaynakId = 991, tur = 3, cariId = 990 })));

        // A real file is written into the fixture's data folder. The second seeded row points at a
        // path that does not exist and must not appear in the result.
        string dosya = Path.Combine(servis.VeriKlasoru, "j10-kets.txt");
        File.WriteAllText(dosya, "kets");
        Ekle(new ValvonixKetsDokuman { RowId = 1, Paths = dosya, DosyaAdi = "Kets", LogoGuid = "J10-GUID", Aciklama = "a", KayitTuru = "x" },
             new ValvonixKetsDokuman { RowId = 2, Paths = dosya + ".yok", DosyaAdi = "Yok", LogoGuid = "J10-GUID", Aciklama = "a", KayitTuru = "x" });
        // The single result is the row whose path exists, with its file content serialized into
        // dosyaData.
        var kets = Assert.Single(Sonuc(await servis.Post(c, "Tanimlar/KetsDokuman", new { guid = "J10-GUID" })));
        Assert.Equal("a2V0cw==", (string?)kets["dosyaData"]);
    }

    [Fact]
    public async Task KategoriVeSatirlariEklenirListelenirSilinir()
    {
        var c = await Giris();
        // The returned category id feeds the single-record read and the line created below.
        int kategori = (int)Sonuc(await servis.Post(c, "Tanimlar/KategoriEkleGuncelle", new { adi = "J10 Kategori", siraNo = 1 }))["id"]!;
        Assert.Equal("J10 Kategori", (string?)Sonuc(await servis.Post(c, "Tanimlar/KategoriGetirId", new { id = kategori }))["adi"]);
        Assert.Single(Sonuc(await servis.Post(c, "Tanimlar/KategoriListele", new { aranan = "j10 kat" })));

        // Lines are saved as a batch under Detaylar, and the reply is an array; its only element
        // is the line created here.
        var satirlar = Sonuc(await servis.Post(c, "Tanimlar/KategoriLineEkleGuncelle", new { Detaylar = new[] { new { stokId = 5, kategoriId = kategori } } }));
        int satir = (int)satirlar[0]!["id"]!;
        Assert.Equal(kategori, (int)Sonuc(await servis.Post(c, "Tanimlar/KategoriLineGetirId", new { id = satir }))["kategoriId"]!);
        // stokAdi in the line listing is expected from a separately seeded DvKategoriLineVw row
        // with the same id.
        Ekle(new DvKategoriLineVw { Id = satir, StokId = 5, KategoriId = kategori, StokAdi = "Vana" });
        Assert.Equal("Vana", (string?)Assert.Single(Sonuc(await servis.Post(c, "Tanimlar/KategoriLineListele", new { kategoriId = kategori })))["stokAdi"]);

        // Deletion is confirmed on DvKategoriLine, the table the line was written to.
        await servis.Post(c, "Tanimlar/KategoriLineSil", new { id = satir });
        using var context = new LogoContext();
        Assert.False(context.Set<DvKategoriLine>().Any(a => a.Id == satir));
    }
}
