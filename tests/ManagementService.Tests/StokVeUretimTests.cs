/*
 * End-to-end tests for the stock, price, barcode, serial/lot, image, recipe, production and
 * stock-count endpoints, all through the shared ServisFixture. Each test inserts rows with
 * StandInVeritabani.Ekle, logs in as the manager and posts to api/Stok or api/Belge. It then
 * checks the JSON resultObject or reads tables back through a new database context. One database
 * serves the whole collection, so the tests keep their rows apart with ids in the 7000 range and
 * J7 codes in search texts. SQLite cannot run the stored procedure, so that call is checked by
 * capturing the failing command through EF Core's diagnostic events.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Http.Headers;
using System.Text;
using ManagementDataAccess.Models;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Diagnostics;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;
using static ManagementService.Tests.StandInVeritabani;

namespace ManagementService.Tests;

// Issue 7: malzeme ve stok, stok hareketleri, fiyatlar, barkod ve seri/lot, resimler, reçete, üretim ve sayım işleri
[Collection("Servis")]
public class StokVeUretimTests(ServisFixture servis)
{
    /// <summary>
    /// Logs in again on each call and returns a new client carrying its own bearer token.
    /// </summary>
    private Task<HttpClient> Yonetici() => servis.GirisYap(ServisFixture.YoneticiMail, ServisFixture.YoneticiSifre);

    [Fact]
    public async Task StokListeleCariListelemeYetkisiyleMalzemeleriVerir()
    {
        // Both codes contain the lowercase search text "j7-kalem". Only the Active value tells
        // them apart: 0 on 7001 and 1 on 7003.
        Ekle(new DvItems { StokId = 7001, StokKodu = "J7-KALEM", StokAdi = "Tükenmez Kalem J7", GrupKodu = "J7GRP", Barcode = "8690000000701", MainUnit = 1, Active = 0 });
        Ekle(new DvItems { StokId = 7003, StokKodu = "J7-KALEMP", StokAdi = "Pasif Kalem J7", Active = 1 });

        var cevap = await servis.Post(await Yonetici(), "Stok/StokListele", new { aranan = "j7-kalem", aktiflik = 0 });
        // Assert.Single shows that aktiflik 0 excluded 7003, even though its code also matches.
        Assert.Equal(7001, (int)Assert.Single(cevap["resultObject"]!)["stokId"]!);
        Assert.Equal(7003, (int)Assert.Single((await servis.Post(await Yonetici(), "Stok/StokListele", new { aranan = "j7-kalem", aktiflik = 1 }))["resultObject"]!)["stokId"]!);

        // The field user's group has CariListeleyebilsin set to false. The endpoint then puts a
        // message string in resultObject instead of a list.
        var saha = await servis.GirisYap(ServisFixture.SahaMail, ServisFixture.SahaSifre);
        Assert.Equal("Cari listeleme yetkiniz bulunmuyor!", (string?)(await servis.Post(saha, "Stok/StokListele", new { aranan = "j7-kalem" }))["resultObject"]);
    }

    [Fact]
    public async Task MalzemeDetayiGrubuDepoMiktarlariVeFiyatGor()
    {
        var istemci = await Yonetici();
        Ekle(new DvItems { StokId = 7002, StokKodu = "J7-DEFTER", StokAdi = "Defter", GrupKodu = "J7DEFTER" });
        // Warehouse 3 holds an active row of 12 for 7002 and a passive row for 7004. Warehouse 4
        // holds another row of 5 for 7002.
        Ekle(new DvItemsWarehouse { StokId = 7002, StokKodu = "J7-DEFTER", StokAdi = "Defter", DepoId = 3, DepoAdi = "Şube", Miktar = 12, Active = 0 });
        Ekle(new DvItemsWarehouse { StokId = 7004, StokKodu = "J7-DEFTERP", StokAdi = "Pasif Defter", DepoId = 3, DepoAdi = "Şube", Miktar = 1, Active = 1 });
        Ekle(new DvItemsWarehouse { StokId = 7002, StokKodu = "J7-DEFTER", StokAdi = "Defter", DepoId = 4, DepoAdi = "Merkez", Miktar = 5 });
        Ekle(new ValvonixFiyatgor { Logicalref = 7002, UrunKodu = "J7-DEFTER", UrunAdi = "Defter", Barcode = "8690000000702", Fiyat = 42.5 });

        Assert.Equal("J7-DEFTER", (string?)(await servis.Post(istemci, "Stok/StokGetirId", new { id = 7002 }))["resultObject"]!["stokKodu"]);
        Assert.Contains("J7DEFTER", (await servis.Post(istemci, "Stok/StokGrupListele", new { }))["resultObject"]!.Values<string>());
        // With depoId 3 and aktiflik 0, only 7002's row of 12 is left: 7004 is passive and the row
        // of 5 is in warehouse 4.
        var depoda = (await servis.Post(istemci, "Stok/StokListeleWarehouse", new { aranan = "j7-defter", depoId = 3, aktiflik = 0 }))["resultObject"]!;
        Assert.Equal(12, (double)Assert.Single(depoda)["miktar"]!);
        var depolar = (await servis.Post(istemci, "Stok/DepoMiktarListele", new { stokId = 7002 }))["resultObject"]!;
        // DepoMiktarListele returns both of 7002's warehouse rows. Sorting descending makes the
        // check independent of the order the service returns.
        Assert.Equal(new[] { 12.0, 5.0 }, depolar.Select(d => (double)d["miktar"]!).OrderDescending());
        // The price lookup matches the search text against the barcode.
        var fiyat = (await servis.Post(istemci, "Stok/FiyatGor", new { aranan = "8690000000702" }))["resultObject"]!;
        Assert.Equal(42.5, (double)Assert.Single(fiyat)["fiyat"]!);
    }

    [Fact]
    public async Task StokListeleProcFirmaDonemProsedurunuParametreleriyleCagirir()
    {
        // SQLite'ta prosedür yok: EF'in gönderdiği komut yakalanır, SQL Server'a gidecek olanın aynısıdır
        var komutlar = new List<string>();
        // Subscriptions to EF Core's listener are collected here so they can be disposed once the
        // request is done.
        var aboneler = new List<IDisposable>();
        // AllListeners reports every DiagnosticListener in the process. Only the one named
        // DbLoggerCategory.Name, EF Core's, gets an observer.
        using (DiagnosticListener.AllListeners.Subscribe(new Gozlemci<DiagnosticListener>(dinleyici =>
        {
            if (dinleyici.Name == DbLoggerCategory.Name)
                aboneler.Add(dinleyici.Subscribe(new Gozlemci<KeyValuePair<string, object?>>(olay =>
                {
                    // Only command-error events are recorded. The EXEC fails on SQLite, and the
                    // error event still carries the exact command text and parameter values EF
                    // sent.
                    if (olay.Value is CommandErrorEventData hata)
                        lock (komutlar) komutlar.Add(hata.Command.CommandText.TrimEnd() + " | " + string.Join(",", hata.Command.Parameters.Cast<System.Data.Common.DbParameter>().Select(p => p.Value)));
                })));
        })))
        {
            // Posts directly instead of through servis.Post, because the reply is plain text and
            // Oku would throw on it.
            var cevap = await (await Yonetici()).PostAsync("api/Stok/StokListeleProc",
                new StringContent(JsonConvert.SerializeObject(new { stokId = 7003, clientCode = "120.J7", clSpecode = "BAYI", clCyphcode = "Y1" }), Encoding.UTF8, "application/json"));
            // A failing procedure call comes back as 400 with a body starting "Hata: ".
            Assert.Equal(HttpStatusCode.BadRequest, cevap.StatusCode);
            Assert.StartsWith("Hata: ", await cevap.Content.ReadAsStringAsync());
        }
        aboneler.ForEach(a => a.Dispose());
        // The procedure name is built from FirmaNo and DonemNo. The four parameters arrive in
        // order as 7003, 120.J7, BAYI and Y1. The text, including the " ,@ClCyphcode" spacing,
        // must match character for character.
        Assert.Equal($"EXEC DV_PROC_{StandInVeritabani.FirmaNo}_{StandInVeritabani.DonemNo}_ITEMS @StokId = @p0, @ClientCode = @p1, @clSpecode = @p2 ,@ClCyphcode = @p3 | 7003,120.J7,BAYI,Y1", Assert.Single(komutlar));
    }

    [Fact]
    public async Task StokHareketleriMalzemeyeVeAramayaGoreSuzer()
    {
        // All three fiche numbers start with "J7F". The stockref filter removes J7F3, which
        // belongs to 7005, and sadeceBugun then removes J7F2, dated a year ago.
        Ekle(new ValvonixStline { Stockref = 7004, ItmCode = "J7-SILGI", ItmName = "Silgi", Ficheno = "J7F1", Amount = 3, Date = DateTime.Today });
        Ekle(new ValvonixStline { Stockref = 7004, ItmCode = "J7-SILGI", ItmName = "Silgi", Ficheno = "J7F2", Amount = 4, Date = DateTime.Today.AddYears(-1) });
        Ekle(new ValvonixStline { Stockref = 7005, ItmCode = "J7-SILGI2", ItmName = "Silgi 2", Ficheno = "J7F3", Amount = 5, Date = DateTime.Today });

        var istemci = await Yonetici();
        var hareketler = (await servis.Post(istemci, "Stok/StokHareketleri", new { aranan = "J7F", stockref = 7004 }))["resultObject"]!;
        Assert.Equal(new[] { "J7F1", "J7F2" }, hareketler.Select(h => (string)h["ficheno"]!).Order());
        var bugun = (await servis.Post(istemci, "Stok/StokHareketleri", new { aranan = "J7F", stockref = 7004, sadeceBugun = true }))["resultObject"]!;
        Assert.Equal("J7F1", (string?)Assert.Single(bugun)["ficheno"]);
    }

    [Fact]
    public async Task FiyatEkleGuncelleListeleVeTopluGuncelle()
    {
        var istemci = await Yonetici();
        // With no Logicalref the call inserts a row and returns it. Sending the returned id with a
        // new price updates that row to 15.
        var eklenen = (await servis.Post(istemci, "Stok/FiyatEkleGuncelle", new { Cardref = 7006, Ptype = 2, Price = 10.0, Grpcode = "" }))["resultObject"]!;
        int id = (int)eklenen["logicalref"]!;
        await servis.Post(istemci, "Stok/FiyatEkleGuncelle", new { Logicalref = id, Price = 15.0, Grpcode = "" });
        var liste = (await servis.Post(istemci, "Stok/FiyatListele", new { stokId = 7006, fiyatTipi = 2 }))["resultObject"]!;
        // Assert.Single shows that the second call updated the row instead of adding another.
        Assert.Equal(15.0, (double)Assert.Single(liste)["price"]!);
        // fiyat tipi gönderilmezse tüm tipler (-1)
        Assert.Equal(15.0, (double)Assert.Single((await servis.Post(istemci, "Stok/FiyatListele", new { stokId = 7006 }))["resultObject"]!)["price"]!);

        // The body is an array of product/price pairs. The check below shows that the existing row
        // keeps its Logicalref, its price becomes 20 and Active becomes 0.
        await servis.Post(istemci, "Stok/TopluFiyatGuncelle", new[] { new { UrunId = 7006, UrunAdi = "Cetvel", UrunFiyat = 20.0 } });
        using var context = new LogoContext();
        var fiyat = Assert.Single(context.LgPrclist.Where(p => p.Cardref == 7006));
        Assert.Equal((id, 20.0, (short?)0), (fiyat.Logicalref, fiyat.Price!.Value, fiyat.Active));
    }

    [Fact]
    public async Task BarkodEkleAyniBirimeSiradakiSatirNumarasiniVerir()
    {
        var istemci = await Yonetici();
        // Two barcodes for the same item and unit get Linenr 1 and then 2, the next number in
        // sequence for that pair.
        await servis.Post(istemci, "Stok/BarkodEkle", new { Itemref = 7007, Unitlineref = 5, Barcode = "J7BARKOD1" });
        await servis.Post(istemci, "Stok/BarkodEkle", new { Itemref = 7007, Unitlineref = 5, Barcode = "J7BARKOD2" });

        using var context = new LogoContext();
        var barkodlar = context.LgUnitbarcode.Where(b => b.Itemref == 7007).OrderBy(b => b.Linenr).Select(b => new { b.Barcode, b.Linenr }).ToList();
        Assert.Equal(new[] { ("J7BARKOD1", (short?)1), ("J7BARKOD2", (short?)2) }, barkodlar.Select(b => (b.Barcode, b.Linenr)));
    }

    [Fact]
    public async Task SeriLotEkleMalzemeninTakipTurunuYazar_SeriLotListeleSuzer()
    {
        var istemci = await Yonetici();
        // TrackType 2 is set on the item only. SeriLotEkle copies it into Sltype, since the
        // request body does not carry it.
        Ekle(new DvItems { StokId = 7008, StokKodu = "J7-ILAC", TrackType = 2 });
        // LgSerilotn'un boş geçilemez (string) alanları gövdede gelir: Code, Name, Grouplotno
        await servis.Post(istemci, "Stok/SeriLotEkle", new { Itemref = 7008, Code = "LOT-J7-1", Name = "Parti 1", Grouplotno = "" });
        using (var context = new LogoContext())
            Assert.Equal((short?)2, Assert.Single(context.LgSerilotn.Where(s => s.Itemref == 7008)).Sltype);

        // Two rows for item 7008 both contain "j7". islemTip 2 keeps only Sltype 2, so LOT-J7-1 is
        // returned and SERI-J7-1, with Sltype 1, is dropped.
        Ekle(new ValvonixSeriLot { Logicalref = 7008, Itemref = 7008, Sltype = 2, Code = "LOT-J7-1", Kalan = 9 });
        Ekle(new ValvonixSeriLot { Logicalref = 7009, Itemref = 7008, Sltype = 1, Code = "SERI-J7-1", Kalan = 1 });
        var liste = (await servis.Post(istemci, "Stok/SeriLotListele", new { islemTip = 2, stokId = 7008, aranan = "j7" }))["resultObject"]!;
        Assert.Equal("LOT-J7-1", (string?)Assert.Single(liste)["code"]);
    }

    [Fact]
    public async Task ResimYukleListeleSil_ResmiOlmayanaYerTutucuVerilir()
    {
        var istemci = await Yonetici();
        // The relative path resolves in the working directory Olustur set up, where the assets
        // folder was copied. The first two bytes are checked against the JPEG marker.
        byte[] yerTutucu = File.ReadAllBytes(Path.Combine("assets", "items", "resimyok.jpg"));
        Assert.Equal(new byte[] { 0xFF, 0xD8 }, yerTutucu[..2]); // JPEG
        // An item with no image gets the placeholder file's bytes back.
        Assert.Equal(yerTutucu, await istemci.GetByteArrayAsync("api/Stok/Resim/7010"));

        // ResimEkle takes a data URL. Resim then returns the decoded bytes FF D8 07 0A, not the
        // URL text.
        await servis.Post(istemci, "Stok/ResimEkle", new { Id = 7010, Base64Resim = "data:image/jpeg;base64," + Convert.ToBase64String(new byte[] { 0xFF, 0xD8, 7, 10 }) });
        Assert.Equal(new byte[] { 0xFF, 0xD8, 7, 10 }, await istemci.GetByteArrayAsync("api/Stok/Resim/7010"));

        // The upload is stored under a generated file name, which the reply returns in fileName.
        var yuklenen = JObject.Parse(await (await istemci.PostAsync("api/Stok/ResimYukle/7010", Dosya(new byte[] { 1, 2, 3 }))).Content.ReadAsStringAsync());
        string dosyaAdi = (string)yuklenen["fileName"]!;
        var resimler = JArray.Parse(await istemci.GetStringAsync("api/Stok/Resimler/7010"));
        // The uploaded bytes 1, 2, 3 encode to "AQID" and are listed as a PNG data URL.
        Assert.Equal("data:image/png;base64,AQID", (string?)Assert.Single(resimler, r => (string?)r["fileName"] == dosyaAdi)["imageBase64"]);

        Assert.Equal("Resim silindi: " + dosyaAdi, (string?)(await servis.Post(istemci, "Stok/ResimSil", new { logicalref = 7010, dosyaAdi }))["resultObject"]);
        // Once the last image is deleted, the list falls back to the single placeholder entry.
        Assert.Equal("resimyok.jpg", (string?)Assert.Single(JArray.Parse(await istemci.GetStringAsync("api/Stok/Resimler/7010")))["fileName"]);
        // Deleting the same file again returns 404.
        Assert.Equal(HttpStatusCode.NotFound, (await istemci.PostAsync("api/Stok/ResimSil", new StringContent(JsonConvert.SerializeObject(new { logicalref = 7010, dosyaAdi }), Encoding.UTF8, "application/json"))).StatusCode);
        // malzemenin klasörü dışındaki dosya silinmez
        File.WriteAllText(Path.Combine("assets", "disarida.txt"), "x");
        // A name with ../.. that points outside the item's folder gets the not-found message, and
        // the file is left in place.
        Assert.Equal("Dosya bulunamadı.", (string?)(await servis.Post(istemci, "Stok/ResimSil", new { logicalref = 7010, dosyaAdi = "../../disarida.txt" }))["resultObject"]);
        Assert.True(File.Exists(Path.Combine("assets", "disarida.txt")));
    }

    [Fact]
    public async Task ResimYukleBosDosyayiReddeder()
    {
        // An empty upload gets 400 with a message. The item's image folder under assets/items is
        // not created.
        var cevap = await (await Yonetici()).PostAsync("api/Stok/ResimYukle/7011", Dosya(Array.Empty<byte>()));
        Assert.Equal(HttpStatusCode.BadRequest, cevap.StatusCode);
        Assert.Contains("Geçerli bir dosya yükleyin.", await cevap.Content.ReadAsStringAsync());
        Assert.False(Directory.Exists(Path.Combine("assets", "items", "7011")));
    }

    /// <summary>
    /// Wraps the bytes as a single image/png file part named dosya, with the file name foto.png.
    /// </summary>
    private static MultipartFormDataContent Dosya(byte[] icerik)
    {
        var dosya = new ByteArrayContent(icerik);
        dosya.Headers.ContentType = new MediaTypeHeaderValue("image/png");
        return new MultipartFormDataContent { { dosya, "dosya", "foto.png" } };
    }

    [Fact]
    public async Task ReceteListesiDetaylariVeHizliUretimBarkodla()
    {
        var istemci = await Yonetici();
        // Recipe 7012 has one detail line. The second detail belongs to Mid 7099, so the detail
        // list for 7012 holds only J7-AYAK.
        Ekle(new ValvonixCost { Logicalref = 7012, Code = "J7-MASA", Name = "Masa", Barcode = "J7MASA01" });
        Ekle(new ValvonixCostDetail { Logicalref = 7013, Mid = 7012, UrunKodu = "J7-AYAK", UrunAciklamasi = "Ayak", Miktar = 4 });
        Ekle(new ValvonixCostDetail { Logicalref = 7014, Mid = 7099, UrunKodu = "J7-VIDA", UrunAciklamasi = "Vida", Miktar = 8 });

        Assert.Equal(7012, (int)Assert.Single((await servis.Post(istemci, "Stok/ReceteListele", new { aranan = "j7-masa" }))["resultObject"]!)["logicalref"]!);
        Assert.Equal("J7-AYAK", (string?)Assert.Single((await servis.Post(istemci, "Stok/ReceteDetayListele", new { Mid = 7012 }))["resultObject"]!)["urunKodu"]);
        // HizliUretim matches the barcode in full. "J7MASA01" finds the recipe, while the prefix
        // "J7MASA" finds nothing.
        Assert.Equal("J7-MASA", (string?)Assert.Single((await servis.Post(istemci, "Stok/HizliUretim", new { aranan = "J7MASA01" }))["resultObject"]!)["code"]);
        Assert.Empty((await servis.Post(istemci, "Stok/HizliUretim", new { aranan = "J7MASA" }))["resultObject"]!);
    }

    [Fact]
    public async Task UretimOlusturGirisVeSarfFisiYazar_MaliyetlendirmeSarfTutariniGiriseAktarir_GirisFisiOlmayaniAtlar()
    {
        var istemci = await Yonetici();
        // Ekle<T> saves before returning, so each item comes back with its generated Logicalref.
        var mamul = Ekle(new LgItem());
        var hammadde = Ekle(new LgItem());
        Ekle(new LgItmunitum { Itemref = mamul.Logicalref, Linenr = 1, Unitlineref = 21, Convfact1 = 1, Convfact2 = 1 });
        // The recipe uses 3 raw-material units per product unit. The cost detail below prices that
        // material at 4.
        Ekle(new LgItemSubs { Mainitemref = mamul.Logicalref, Subitemref = hammadde.Logicalref, Convfact2 = 3 });
        Ekle(new ValvonixCostDetail { Logicalref = hammadde.Logicalref, Mid = mamul.Logicalref, Fiyat = 4, Tutar = 12 });

        // Producing 2 writes an entry fiche (13) with amount 2 in warehouse 3, and a consumption
        // fiche (12) with 2 × 3 = 6 units at 4, giving 24. Both fiches share one Docode.
        await servis.Post(istemci, "Belge/UretimOlustur", new { UrunId = mamul.Logicalref, Miktar = 2, DepoNr = 3, MaliyetAtanacak = 1 });

        using (var context = new LogoContext())
        {
            var giris = context.LgStline.Single(l => l.Stockref == mamul.Logicalref);
            var sarf = context.LgStline.Single(l => l.Stockref == hammadde.Logicalref);
            var fisler = context.LgStfiche.Where(f => f.Logicalref == giris.Stficheref || f.Logicalref == sarf.Stficheref).ToList();
            Assert.Equal(new short?[] { 12, 13 }, fisler.Select(f => f.Trcode).Order());
            Assert.Single(fisler.Select(f => f.Docode).Distinct());
            Assert.Equal((2.0, (short?)3), (giris.Amount!.Value, giris.Sourceindex));
            Assert.Equal((6.0, 4.0, 24.0), (sarf.Amount!.Value, sarf.Price!.Value, sarf.Linenet!.Value));
        }

        // üretimden giriş (13) fişi olmayan sarf fişi: maliyetlendirme ona fiş/satır açmaz
        Ekle(new LgStfiche { Trcode = 12, Docode = "J16-GIRISSIZ", Date = DateTime.Today, Nettotal = 5 });
        // Counts every fiche and line row, to show that costing adds none.
        int FisSatirSayisi() { using var c = new LogoContext(); return c.LgStfiche.Count() + c.LgStline.Count(); }
        int oncekiSayi = FisSatirSayisi();

        // Costing for today carries the consumption total of 24 to the entry line: price 24 / 2 =
        // 12, line net 24, and a fiche net total of 24. The consumption fiche inserted above has
        // no matching entry fiche and is skipped.
        var sonuc = await servis.Post(istemci, "Belge/UretimMaliyetlendirme", new { tarih1 = DateTime.Today, tarih2 = DateTime.Today });
        Assert.Equal("Maliyetlendirme işlemi tamamlandı!", (string?)sonuc["resultObject"]);
        Assert.Equal(oncekiSayi, FisSatirSayisi());
        using (var context = new LogoContext())
        {
            var giris = context.LgStline.Single(l => l.Stockref == mamul.Logicalref);
            Assert.Equal((12.0, 24.0), (giris.Price!.Value, giris.Linenet!.Value));
            Assert.Equal(24.0, context.LgStfiche.Single(f => f.Logicalref == giris.Stficheref).Nettotal);
        }

        // miktarı 0 verilen üretim 1 olarak girilir; sarf da 1 mamulün reçetesiyle (3) yazılır
        await servis.Post(istemci, "Belge/UretimOlustur", new { UrunId = mamul.Logicalref, Miktar = 0, DepoNr = 3, MaliyetAtanacak = 0 });
        // The hammadde lines hold 6 from the first production and 3 from the second, since
        // quantity 0 is treated as 1 × 3.
        using (var context = new LogoContext())
            Assert.Equal(new[] { 3.0, 6.0 }, context.LgStline.Where(l => l.Stockref == hammadde.Logicalref).Select(l => l.Amount!.Value).ToList().Order());
    }

    [Fact]
    public async Task HizliSayimFarkiSayimFazlasiFisiOlarakYazar()
    {
        var istemci = await Yonetici();
        var urun = Ekle(new LgItem());
        // The unit line's Unitlineref of 22 is expected later as the count line's Uomref.
        var birim = Ekle(new LgItmunitum { Itemref = urun.Logicalref, Linenr = 1, Unitlineref = 22, Convfact1 = 1, Convfact2 = 1 });
        var esit = Ekle(new LgItem());
        // Raw SQL with a table name built from FirmaNo and DonemNo. It gives urun 10 on hand and
        // esit 4, both in warehouse 17.
        using (var context = new LogoContext())
            context.Database.ExecuteSqlRaw($"INSERT INTO LV_{StandInVeritabani.FirmaNo}_{StandInVeritabani.DonemNo}_STINVTOT (STOCKREF, INVENNO, ONHAND) VALUES ({urun.Logicalref}, 17, 10), ({esit.Logicalref}, 17, 4)");

        // sistemdekiyle aynı sayılan ürüne satır yazılmaz; yalnız onun için fiş (51) açılmaz
        string sayimlar = JsonConvert.SerializeObject(new[] { new { UrunId = urun.Logicalref, SatirBirimId = birim.Logicalref, Miktar = 12.0, DepoNr = 17 }, new { UrunId = esit.Logicalref, SatirBirimId = 0, Miktar = 4.0, DepoNr = 17 } });
        // sayimlar is sent as a JSON string inside the body, not as a nested array.
        await servis.Post(istemci, "Belge/HizliSayimEkle", new { sayimlar });

        using (var context = new LogoContext())
        {
            var satir = context.LgStline.Single(l => l.Stockref == urun.Logicalref);
            // urun was counted at 12 against 10 on hand, so the surplus line has 12 − 10 = 2,
            // Trcode 50 and Uomref 22.
            Assert.Equal((2.0, (short?)50, 22), (satir.Amount!.Value, satir.Trcode, satir.Uomref!.Value));
            // The surplus fiche also carries Trcode 50, and its Sourceindex is warehouse 17.
            Assert.Equal(((short?)50, (short?)17), context.LgStfiche.Where(f => f.Logicalref == satir.Stficheref).Select(f => new { f.Trcode, f.Sourceindex }).AsEnumerable().Select(f => (f.Trcode, f.Sourceindex)).Single());
            Assert.False(context.LgStline.Any(l => l.Stockref == esit.Logicalref));
            // No product came up short, so no deficit fiche (51) is opened for warehouse 17.
            Assert.False(context.LgStfiche.Any(f => f.Trcode == 51 && f.Sourceindex == 17));
        }
    }

    [Fact]
    public async Task SayimEkleOnaylanmamislarListelenir_OnaylaninFisiYazilir_TekrarOnaylanacakYok()
    {
        var istemci = await Yonetici();
        var urun = Ekle(new LgItem());
        // Two counts of 2 and 3 for the same item, warehouse and user. The pending-list row is
        // inserted by hand with their total of 5.
        await servis.Post(istemci, "Belge/SayimEkle", new { sayimlar = new[] { new { UrunId = urun.Logicalref, BirimId = 0, DepoNr = 18, Miktar = 2.0, KullaniciId = 1 }, new { UrunId = urun.Logicalref, BirimId = 0, DepoNr = 18, Miktar = 3.0, KullaniciId = 1 } } });
        Ekle(new ValvonixOnaylanmamisSayimlar { DepoNr = 18, UrunId = urun.Logicalref, Miktar = 5, KullaniciId = 1, Onaylandi = false, Code = "J7-VERNIK", UrunAdi = "Vernik", BirimName = "ADET" });

        var bekleyen = (await servis.Post(istemci, "Belge/OnaylanmamisSayimlar", new { depoNr = 18, kullaniciId = 1 }))["resultObject"]!;
        Assert.Equal("J7-VERNIK", (string?)Assert.Single(bekleyen)["code"]);

        // Approval writes a line for the pending quantity and marks the warehouse's count rows as
        // approved. A second approval finds nothing left and returns a message.
        await servis.Post(istemci, "Belge/SayimlariOnayla", new { depoNr = 18, kullaniciId = 1 });
        using (var context = new LogoContext())
        {
            Assert.Equal(5.0, context.LgStline.Single(l => l.Stockref == urun.Logicalref).Amount);
            Assert.All(context.DvSayimOnays.Where(s => s.DepoNr == 18).ToList(), s => Assert.True(s.Onaylandi));
        }
        Assert.Equal("Sayılacak ürün bulunamadı!", (string?)(await servis.Post(istemci, "Belge/SayimlariOnayla", new { depoNr = 18, kullaniciId = 1 }))["resultObject"]);

        // ürün 71001 birim 23 ile ürün 710012 birim 3 ayrı sayılır; satırları ayrı numaralanır
        Ekle(new LgItem { Logicalref = 71001 }, new LgItem { Logicalref = 710012 });
        // As text, 71001 with unit 23 and 710012 with unit 3 both read "7100123". The counts must
        // still stay separate, with 4 and 6.
        await servis.Post(istemci, "Belge/SayimEkle", new { sayimlar = new[] { new { UrunId = 71001, BirimId = 23, DepoNr = 19, Miktar = 4.0, KullaniciId = 1 }, new { UrunId = 710012, BirimId = 3, DepoNr = 19, Miktar = 6.0, KullaniciId = 1 } } });
        await servis.Post(istemci, "Belge/SayimlariOnayla", new { depoNr = 19, kullaniciId = 1 });
        using (var context = new LogoContext())
        {
            var satirlar = context.LgStline.Where(l => l.Stockref == 71001 || l.Stockref == 710012).OrderBy(l => l.Stockref).ToList();
            Assert.Equal(new[] { (71001, 4.0), (710012, 6.0) }, satirlar.Select(l => (l.Stockref!.Value, l.Amount!.Value)));
            // The two lines are numbered 1 and 2 within their fiche.
            Assert.Equal(new short?[] { 1, 2 }, satirlar.Select(l => l.Stfichelnno).Order());
        }
    }

    /// <summary>
    /// Adapts a lambda to IObserver. Errors and completion are ignored.
    /// </summary>
    private class Gozlemci<T>(Action<T> sonraki) : IObserver<T>
    {
        public void OnNext(T deger) => sonraki(deger);
        public void OnError(Exception hata) { }
        public void OnCompleted() { }
    }
}
