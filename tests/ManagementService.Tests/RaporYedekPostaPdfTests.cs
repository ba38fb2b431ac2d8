using System.Net;
using ManagementDataAccess.Models;
using Newtonsoft.Json.Linq;
using Xunit;
using static ManagementService.Tests.ServisFixture;

namespace ManagementService.Tests;

// Kayıtlı SQL raporları, yedek/maliyetlendirme yordamları, e-posta (SMTP stand-in, STARTTLS) ve PDF (wkhtmltopdf)
[Collection("Servis")]
public class RaporYedekPostaPdfTests(ServisFixture servis)
{
    [Fact]
    public async Task KayitliRaporCalisirVeCariStokPersonelIleSuzulur()
    {
        // A unique report code also prefixes the card codes, and the report's LIKE '{kod}-%'
        // limits its rows to this test's cards.
        string kod = "RPR" + Guid.NewGuid().ToString("N")[..6];
        using var context = new LogoContext();
        var cariler = new[] { new LgClcard { Code = kod + "-1" }, new LgClcard { Code = kod + "-2" } };
        context.LgClcard.AddRange(cariler);
        // Saving the cards first gives them database-assigned Logicalref values, which the stock
        // lines need as Clientref.
        context.SaveChanges();
        // Card 1 gets stock 11 with salesman 21 amount 2 and stock 12 with salesman 22 amount 3;
        // card 2 gets stock 11 with salesman 22 amount 5.
        context.LgStline.AddRange(
            new LgStline { Clientref = cariler[0].Logicalref, Stockref = 11, Salesmanref = 21, Amount = 2 },
            new LgStline { Clientref = cariler[0].Logicalref, Stockref = 12, Salesmanref = 22, Amount = 3 },
            new LgStline { Clientref = cariler[1].Logicalref, Stockref = 11, Salesmanref = 22, Amount = 5 });
        context.DvRaporlar.Add(new DvRaporlar
        {
            RaporKodu = kod, RaporAdi = "Cari stok hareketleri", Aktif = 1,
            SqlSorgu = "SELECT C.LOGICALREF AS ID, C.CODE AS CARIKODU, S.STOCKREF AS SID, S.SALESMANREF AS PID, S.AMOUNT AS MIKTAR " +
                       $"FROM LG_001_01_STLINE S INNER JOIN LG_001_CLCARD C ON C.LOGICALREF = S.CLIENTREF WHERE C.CODE LIKE '{kod}-%'"
        });
        context.SaveChanges();
        var istemci = await servis.GirisYap(YoneticiMail, YoneticiSifre);

        var liste = await servis.Post(istemci, "DinamikRapor/DinamikRaporListesi", new { });
        Assert.Contains(liste["sonucJSON"]!, r => (string?)r["raporKodu"] == kod);

        // Sends the report code plus an optional filter in the query string, requires sonuc 1, and
        // returns veriRows.
        async Task<JArray> Satirlar(string suzgec)
        {
            var cevap = await servis.Post(istemci, $"DinamikRapor/GetBaseTableWithDynamicQuery?raporKodu={kod}{suzgec}", new { });
            Assert.Equal(1, (int)cevap["sonuc"]!);
            return (JArray)cevap["sonucJSON"]!["veriRows"]!;
        }
        var tumu = await Satirlar("");
        Assert.Equal(3, tumu.Count);
        // Unfiltered, all three lines come back: 2 + 3 + 5 = 10.
        Assert.Equal(10, tumu.Sum(s => (double)s["MIKTAR"]!));
        // The cariID filter for card 1 leaves its two lines, both with CARIKODU kod-1.
        Assert.Equal(new[] { kod + "-1", kod + "-1" }, (await Satirlar("&cariID=" + cariler[0].Logicalref)).Select(s => (string?)s["CARIKODU"]));
        // stokID=11 leaves the lines with amounts 2 and 5.
        Assert.Equal(2, (await Satirlar("&stokID=11")).Count);
        // personelID=22 leaves amounts 3 and 5; they are sorted before comparing because row order
        // is not fixed.
        Assert.Equal(new[] { 3.0, 5.0 }, (await Satirlar("&personelID=22")).Select(s => (double)s["MIKTAR"]!).Order());
    }

    [Fact]
    public async Task YedekVeMaliyetlendirmeSqlServerYordamlariniCagirir()
    {
        var istemci = await servis.GirisYap(YoneticiMail, YoneticiSifre);
        // Each pair links a route to the stored procedure name that must appear in its error text.
        foreach (var (rota, yordam) in new[] { ("YedekAl", "DavBackup"), ("Maliyetlendir", "Dav_001_Maliyetlendir") })
        {
            var cevap = await istemci.PostAsync("api/Tanimlar/" + rota, null);
            // The test database has neither procedure, so each call must end in a 500 whose body
            // names the missing one.
            Assert.Equal(HttpStatusCode.InternalServerError, cevap.StatusCode);
            Assert.Contains($"'{yordam}' yordamı yok", await cevap.Content.ReadAsStringAsync());
        }
    }

    [Fact]
    public async Task YedekKlasorundekiDosyalarListelenir()
    {
        // Kodun adını verdiği klasör "C:\Backup": Linux'ta çalışma klasöründe bu adlı bir klasördür
        Directory.CreateDirectory("C:\\Backup");
        // A single file is enough for YedekListele to return it by name in files.
        File.WriteAllText(Path.Combine("C:\\Backup", "LOGO_001.bak"), "yedek");

        var cevap = await servis.Get(await servis.GirisYap(YoneticiMail, YoneticiSifre), "Tanimlar/YedekListele");
        Assert.Contains("LOGO_001.bak", cevap["files"]!.Values<string>());
    }

    [Fact]
    public async Task MailSmtpIleGonderilirVeLoglanir()
    {
        var istemci = await servis.GirisYap(YoneticiMail, YoneticiSifre);
        string konu = "Teklif " + Guid.NewGuid().ToString("N")[..6];
        // kullaniciId 7 and cariId 31 are sent so the DvLog row written for this mail can be found
        // afterwards.
        var cevap = await servis.Post(istemci, "Tanimlar/MailGonder", new { mailAdresi = "musteri@ornek.test", konu, mesaj = "<p>Teklifiniz ektedir.</p>", kullaniciId = 7, cariId = 31, ptId = -1 });
        Assert.True((bool)cevap["success"]!, cevap.ToString());

        var posta = File.ReadAllLines(Path.Combine(servis.VeriKlasoru, "posta.jsonl")).Select(JObject.Parse).Single(p => (string?)p["konu"] == konu);
        Assert.True((bool)posta["tls"]!);
        Assert.Equal("servis@ornek.test", (string?)posta["kullanici"]);
        Assert.Equal("musteri@ornek.test", (string?)posta["kime"]![0]);
        Assert.Equal("<p>Teklifiniz ektedir.</p>", (string?)posta["govde"]);
        using var context = new LogoContext();
        // The log row must have LogTipi 2, the posting user and the subject inside Logs.
        Assert.Contains(context.Set<DvLog>().Where(l => l.CariId == 31).ToList(), l => l.LogTipi == 2 && l.KullaniciId == 7 && l.Logs!.Contains(konu));

        // Raw JSON with an invalid address makes the endpoint answer 400 with a message instead of
        // trying to send.
        var hatali = await istemci.PostAsync("api/Tanimlar/MailGonder", new StringContent("{\"mailAdresi\":\"adres-degil\",\"konu\":\"x\",\"mesaj\":\"x\"}", System.Text.Encoding.UTF8, "application/json"));
        Assert.Equal(HttpStatusCode.BadRequest, hatali.StatusCode);
        Assert.Equal("Mail gönderilemedi.", (string?)JObject.Parse(await hatali.Content.ReadAsStringAsync())["message"]);
    }

    [Fact]
    public async Task HtmlPdfOlarakDoner()
    {
        var cevap = await servis.Post(await servis.GirisYap(YoneticiMail, YoneticiSifre), "Belge/PdfOlustur", new { html = "<html><body><h1>Sipariş Özeti</h1></body></html>" });
        // resultObject holds the PDF as base64; a real PDF starts with the four bytes "%PDF".
        var pdf = Convert.FromBase64String((string)cevap["resultObject"]!);
        Assert.Equal("%PDF", System.Text.Encoding.ASCII.GetString(pdf, 0, 4));
    }
}
