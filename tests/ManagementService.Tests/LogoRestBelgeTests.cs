// servisTuru "2": sipariş, irsaliye, fatura, tahsilat ve çek/senet işleri belgelerini Logo REST servisine (stubs/Servers LogoRest)
// gönderir. Testler süreleri boyunca çalışma klasörünün ayarlar.json'ında servisTuru'nu "2" yapar, sonra eski hâline getirir;
// stand-in'in aldığı belge veri klasöründeki logo/<rota>.jsonl dosyasından okunur.
using ManagementDataAccess.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;
using static ManagementService.Tests.ServisFixture;
using static ManagementService.Tests.StandInVeritabani;

namespace ManagementService.Tests;

[Collection("Servis")]
public class LogoRestBelgeTests(ServisFixture servis)
{
    private static readonly string Ek = Guid.NewGuid().ToString("N")[..6].ToUpper();
    /// <summary>
    /// Fixed date sent as every slip's date in this class.
    /// </summary>
    private static readonly DateTime Tarih = new(2025, 3, 14, 10, 30, 0);

    /// <summary>
    /// Writes servisTuru "2" and the given restSifre into ayarlar.json, signs in as the
    /// administrator and posts the body. The finally block writes back the original text even if
    /// the call throws, so the settings change lasts only for this one request.
    /// </summary>
    private async Task<JObject> RestIle(string yol, object govde, string restSifre = "LOGO")
    {
        // The original file text is kept as a raw string rather than re-serialised from the
        // dictionary, so the restore brings back the exact original content.
        string dosya = Path.GetFullPath("ayarlar.json"), eski = File.ReadAllText(dosya);
        var ayarlar = JsonConvert.DeserializeObject<Dictionary<string, string>>(eski)!;
        ayarlar["servisTuru"] = "2";
        ayarlar["restSifre"] = restSifre;
        try
        {
            File.WriteAllText(dosya, JsonConvert.SerializeObject(ayarlar));
            return await servis.Post(await servis.GirisYap(YoneticiMail, YoneticiSifre), yol, govde);
        }
        finally { File.WriteAllText(dosya, eski); }
    }

    /// <summary>Stand-in'in rotaya aldığı, alanı verilen değerde olan son belge</summary>
    private JObject Alinan(string rota, string alan, string deger) =>
        File.ReadAllLines(Path.Combine(servis.VeriKlasoru, "logo", rota + ".jsonl")).Select(s => (JObject)JObject.Parse(s)["belge"]!)
            .Last(b => (string?)b[alan] == deger);

    /// <summary>
    /// Inserts the same account into LgClcard and ValvonixClcard, reusing the Logicalref the
    /// database assigned to the first row as the key of the second, and returns that id.
    /// </summary>
    private static int CariEkle(string kod)
    {
        int id = Ekle(new LgClcard { Code = kod, Definition = "Rest Cari " + kod, Accepteinv = 1, Profileid = 2 }).Logicalref;
        Ekle(new ValvonixClcard { Logicalref = id, Code = kod, Definition = "Rest Cari " + kod });
        return id;
    }

    /// <summary>İki satırlı fiş: 2 x 100 (KDV %20, %10 iskonto) ve 1 x 50 (KDV %10)</summary>
    private static object Fis(int trcode, string no, int cari, int logicalref = 0) => new
    {
        FisBaslik = new { Logicalref = logicalref, Trcode = trcode, Ficheno = no, Clientref = cari, Salesmanref = 3, Date = Tarih, Genexp1 = "Rest " + no },
        FisDetaylar = new object[]
        {
            new { Stockref = 11, Amount = 2, Price = 100, Vat = 20, Discount1 = 10, Lineexp = "Vana" },
            new { Stockref = 12, Amount = 1, Price = 50, Vat = 10, Lineexp = "Conta" },
        },
    };

    /// <summary>Stand-in'e Fis'in satırları BllRestServis'in kurduğu gibi gitti: malzeme, iskonto, malzeme; tutarlar Logo'nun hesabıyla</summary>
    private static void SatirlarDogru(JObject belge)
    {
        var satirlar = (JArray)belge["TRANSACTIONS"]!["items"]!;
        // The expected TYPE sequence 0, 2, 0 places the 10% discount as its own line directly
        // after the first item line, followed by the second item.
        Assert.Equal([0, 2, 0], satirlar.Select(s => (int)s["TYPE"]!));
        // Keeping only TYPE 0 lines leaves the two item lines, and their stock refs must follow
        // Fis order: 11, then 12.
        Assert.Equal([11, 12], satirlar.Where(s => (int)s["TYPE"]! == 0).Select(s => (int)s["STOCKREF"]!));
        Assert.Equal(10, (double)satirlar[1]["DISCOUNT_RATE"]!);
        // Gross is taken before discount: 2 x 100 + 1 x 50 = 250.
        Assert.Equal(250, (double)belge["TOTAL_GROSS"]!);
        // 180 is the first line after its 10% discount on 2 x 100; with VAT added, 216 + 55 = 271.
        Assert.Equal(271, (double)belge["TOTAL_NET"]!); // 180 x 1,20 + 50 x 1,10
    }

    private static JObject LogoCevabi(JObject cevap) => JObject.Parse((string)cevap["resultObject"]!["restSonuc"]![0]!["sonucMesaji"]!);

    [Theory]
    [InlineData(1, "salesOrders")]
    [InlineData(2, "purchaseOrders")]
    public async Task SiparisTuruneGoreRotayaGider(int trcode, string rota)
    {
        // Both the card code and the slip number embed trcode, so the two theory cases create
        // separate records.
        int cari = CariEkle($"RSC{trcode}{Ek}");
        var cevap = await RestIle("Belge/SiparisOlustur", Fis(trcode, $"RSIP{trcode}{Ek}", cari));

        // Per InlineData, trcode 1 must reach salesOrders and trcode 2 purchaseOrders; the slip is
        // found by its NUMBER.
        var belge = Alinan(rota, "NUMBER", $"RSIP{trcode}{Ek}");
        Assert.Equal(cari, (int)belge["CLIENTREF"]!);
        // Accounts created by CariEkle arrive with EINVOICE 1, unlike the account missing from
        // CLCARD further down, which arrives with 2.
        Assert.Equal(1, (int)belge["EINVOICE"]!);
        SatirlarDogru(belge);
        Assert.Equal(belge["INTERNAL_REFERENCE"], LogoCevabi(cevap)["INTERNAL_REFERENCE"]);
    }

    [Fact]
    public async Task TekliftenSiparisGiderVeTeklifErpyeGonderildiOlur()
    {
        int cari = CariEkle("RTC" + Ek);
        // A DvOrderfiche row stands as the quote. Its Logicalref is passed as FisBaslik.Logicalref
        // so the service can find and mark it after sending.
        int teklif = Ekle(new DvOrderfiche { Trcode = 1, Ficheno = "RTKL" + Ek, Clientref = cari }).Logicalref;
        var cevap = await RestIle("Belge/TekliftenSiparisOlustur", Fis(1, "RTSP" + Ek, cari, teklif));

        // sonuc 1 on the first restSonuc entry marks the slip as accepted; broken slips below get
        // 0.
        Assert.Equal(1, (int)cevap["resultObject"]!["restSonuc"]![0]!["sonuc"]!);
        Assert.Equal(cari, (int)Alinan("salesOrders", "NUMBER", "RTSP" + Ek)["CLIENTREF"]!);
        using var context = new LogoContext();
        // The quote's Senderp must be 1 once the order has gone out.
        Assert.Equal(1, context.DvOrderfiches.Single(t => t.Logicalref == teklif).Senderp);
    }

    [Theory]
    [InlineData(1, "purchaseDispatches")]
    [InlineData(7, "salesDispatches")]
    [InlineData(8, "salesDispatches")]
    public async Task IrsaliyeTuruneGoreRotayaGider(int trcode, string rota)
    {
        int cari = CariEkle($"RIC{trcode}{Ek}");
        // The same two-line Fis goes to StokFisiOlustur; trcode 1 must reach purchaseDispatches, 7
        // and 8 salesDispatches.
        var cevap = await RestIle("Belge/StokFisiOlustur", Fis(trcode, $"RIRS{trcode}{Ek}", cari));

        var belge = Alinan(rota, "NUMBER", $"RIRS{trcode}{Ek}");
        // The dispatch TYPE keeps the trcode sent in the header.
        Assert.Equal(trcode, (int)belge["TYPE"]!);
        Assert.Equal(cari, (int)belge["CLIENTREF"]!);
        SatirlarDogru(belge);
        Assert.Equal(belge["INTERNAL_REFERENCE"], LogoCevabi(cevap)["INTERNAL_REFERENCE"]);
    }

    [Fact]
    public async Task FaturaSalesInvoicesaGider()
    {
        int cari = CariEkle("RFC" + Ek);
        var cevap = await RestIle("Belge/FaturaOlustur", Fis(8, "RFAT" + Ek, cari));

        // A successful invoice reports through resultMessage instead of only a code.
        Assert.Equal("Fatura başarıyla oluşturuldu.", (string?)cevap["resultMessage"]);
        var belge = Alinan("salesInvoices", "NUMBER", "RFAT" + Ek);
        Assert.Equal(8, (int)belge["TYPE"]!);
        Assert.Equal(cari, (int)belge["CLIENTREF"]!);
        SatirlarDogru(belge);
        Assert.Equal(belge["INTERNAL_REFERENCE"], LogoCevabi(cevap)["INTERNAL_REFERENCE"]);
    }

    [Fact]
    public async Task EksikBilgiliBelgelerGider_BozukBelgeninHatasiDoner()
    {
        // carisi CLCARD'da bulunmayan sipariş de Logo'ya gider
        var siparis = await RestIle("Belge/SiparisOlustur", Fis(1, "RKYC" + Ek, 987654));
        Assert.Equal(1, (int)siparis["resultObject"]!["restSonuc"]![0]!["sonuc"]!);
        // This slip arrives with EINVOICE 2, where orders for CariEkle accounts arrive with 1.
        Assert.Equal(2, (int)Alinan("salesOrders", "NUMBER", "RKYC" + Ek)["EINVOICE"]!);
        // satış elemanı verilmemiş fatura
        var fatura = JObject.FromObject(Fis(8, "RSEF" + Ek, CariEkle("RSE" + Ek)));
        ((JObject)fatura["FisBaslik"]!).Remove("Salesmanref");
        // Salesmanref is removed from the JSON, so the header reaches the service without that
        // field at all.
        Assert.Equal("Fatura başarıyla oluşturuldu.", (string?)(await RestIle("Belge/FaturaOlustur", fatura))["resultMessage"]);
        Assert.Equal(0, (int)Alinan("salesInvoices", "NUMBER", "RSEF" + Ek)["SALESMANREF"]!);
        // satırları gelmeyen sipariş ve irsaliyenin hatası cevapta döner
        foreach (var yol in new[] { "Belge/SiparisOlustur", "Belge/StokFisiOlustur" })
        {
            // FisDetaylar is sent as null, so the slip has a header but no lines.
            var bozuk = (await RestIle(yol, new { FisBaslik = new { Trcode = 8, Ficheno = "RBZK" + Ek }, FisDetaylar = (object?)null }))["resultObject"]!;
            // Comparing a tuple reports both values in one assertion: sonuc 0 and exactly one
            // entry in eklenemeyenKayitlar.
            Assert.Equal((0, 1), ((int)bozuk["restSonuc"]![0]!["sonuc"]!, bozuk["eklenemeyenKayitlar"]!.Count()));
        }
    }

    [Fact]
    public async Task LogonunReddiFaturaCevabindaDoner()
    {
        int cari = CariEkle("RRC" + Ek);
        await RestIle("Belge/FaturaOlustur", Fis(8, "RRED" + Ek, cari));

        var ikinci = await RestIle("Belge/FaturaOlustur", Fis(8, "RRED" + Ek, cari));
        Assert.Equal("Bazı faturalar eklenemedi!", (string?)ikinci["resultMessage"]);
        Assert.Equal($"RRED{Ek} numaralı fiş daha önce kaydedilmiş", (string?)LogoCevabi(ikinci)["Message"]);

        // Passing "yanlis" writes that value as restSifre into ayarlar.json for this call.
        var yanlisSifre = await RestIle("Belge/FaturaOlustur", Fis(8, "RSFR" + Ek, cari), restSifre: "yanlis");
        Assert.Equal(99, (int)yanlisSifre["resultCode"]!);
        Assert.Equal("invalid_grant", (string?)LogoCevabi(yanlisSifre)["error"]);
    }

    [Fact]
    public async Task KartVeNakitTahsilatLogoyaGider()
    {
        int cari = CariEkle("RKC" + Ek);
        // A POS bank account and a cash box are inserted to obtain the refs the payment bodies
        // point at.
        int pos = Ekle(new LgBankacc { Code = "POS" + Ek }).Logicalref;
        int kasa = Ekle(new LgKscard { Code = "KASA" + Ek }).Logicalref;

        // TRCODE 70 with LOGO_POS_ID is a card payment; it must arrive as an arpSlips record.
        var kart = await RestIle("Belge/TahsilatEkle", new { TRCODE = 70, TRCODEEXP = "Kredi Kartı", FICHENO = "RKRT" + Ek, CLIENTREF = cari, NETTOTAL = 250.5, LOGO_POS_ID = pos, DATE_ = Tarih });
        // On this route restSonuc is a single number, not the array the slip routes return.
        Assert.Equal(1, (int)kart["resultObject"]!["restSonuc"]!);
        var slip = Alinan("arpSlips", "NUMBER", "RKRT" + Ek);
        Assert.Equal(70, (int)slip["TYPE"]!);
        Assert.Equal(cari, (int)slip["CLCARDREF"]!);
        Assert.Equal(250.5, (double)slip["TOTAL_CREDIT"]!);
        Assert.Equal("POS" + Ek, (string?)slip["TRANSACTIONS"]!["items"]![0]!["BANKACC_CODE"]);
        // A second call on the arpSlips_FillAccCodes route carries the same slip number, and its
        // first line holds the account code asserted here.
        Assert.Equal("120.01.001", (string?)Alinan("arpSlips_FillAccCodes", "NUMBER", "RKRT" + Ek)["TRANSACTIONS"]!["items"]![0]!["ACCOUNT_CODE"]);

        // TRCODE 1 with LOGO_KASA_ID is a cash payment. It is looked up in safeDepositSlips by
        // DOC_NUMBER, because that route has no NUMBER field, and it arrives as TYPE 11.
        var nakit = await RestIle("Belge/TahsilatEkle", new { TRCODE = 1, TRCODEEXP = "Nakit", FICHENO = "RNKT" + Ek, CLIENTREF = cari, NETTOTAL = 120, LOGO_KASA_ID = kasa, ADI_SOYADI = "Ali Veli", DATE_ = Tarih });
        Assert.Equal(1, (int)nakit["resultObject"]!["restSonuc"]!);
        var fis = Alinan("safeDepositSlips", "DOC_NUMBER", "RNKT" + Ek);
        Assert.Equal(11, (int)fis["TYPE"]!);
        Assert.Equal("KASA" + Ek, (string?)fis["SD_CODE"]);
        Assert.Equal(120, (double)fis["AMOUNT"]!);
        // The account and its credit amount travel in ATTACHMENT_ARP, not in the slip header.
        Assert.Equal(cari, (int)fis["ATTACHMENT_ARP"]!["items"]![0]!["CLIENTREF"]!);
        Assert.Equal(120, (double)fis["ATTACHMENT_ARP"]!["items"]![0]!["CREDIT"]!);
    }

    [Fact]
    public async Task CekSenetChequeAndPnoteRollsaGider()
    {
        int cari = CariEkle("RCC" + Ek);
        // A cheque collection with tahsilatTuru 2 and a single cheque line whose amount equals the
        // total of 500.
        var cevap = await RestIle("Belge/CekSenetEkle", new
        {
            tahsilatTuru = 2, tutar = 500, cariID = cari, baslik = "Çek tahsilatı", aciklama = "Mart", kasaID = 0, fisNo = "RCEK" + Ek, salesmanRef = 3, vadeTarihi = Tarih,
            CekSenetBilgiList = new[] { new { seriNo = "SR" + Ek, tutar = 500, vadeTarihi = Tarih.AddMonths(2), borclu = "Ali Veli", cekBankaAdi = "Örnek Bankası" } },
        });

        Assert.Equal(1, (int)cevap["resultObject"]!["restSonuc"]!);
        var rol = Alinan("chequeAndPnoteRolls", "NUMBER", "RCEK" + Ek);
        // The roll arrives with TYPE 1, even though tahsilatTuru 2 was posted.
        Assert.Equal(1, (int)rol["TYPE"]!);
        // The roll header names the account by its code in MASTER_CODE, while each cheque line
        // carries the account ref in CARDREF.
        Assert.Equal("RCC" + Ek, (string?)rol["MASTER_CODE"]);
        Assert.Equal(500, (double)rol["TOTAL"]!);
        var cek = rol["TRANSACTIONS"]!["items"]![0]!;
        Assert.Equal("SR" + Ek, (string?)cek["SERIAL_NR"]);
        Assert.Equal(500, (double)cek["AMOUNT"]!);
        Assert.Equal(cari, (int)cek["CARDREF"]!);
    }

    [Fact]
    public async Task SanalPosTahsilatiLogoyaGiderVeErpDurumuGuncellenir()
    {
        int cari = CariEkle("RPC" + Ek);
        int banka = Ekle(new LgBankacc { Code = "VPOS" + Ek }).Logicalref;
        // A DvPos row and a ValvonixPos row share the same Logicalref, so both tables describe one
        // virtual POS payment.
        int id = Ekle(new DvPos { Clientref = cari, Total = 300, Bankaccref = banka, Lineexp = "Sanal pos " + Ek, Tarih = Tarih }).Logicalref;
        Ekle(new ValvonixPos { Logicalref = id, Code = "RPC" + Ek, Definition = "Rest Cari", Clientref = cari, Total = 300, Bankaccref = banka, Lineexp = "Sanal pos " + Ek, Tarih = Tarih, Branch = 0 });

        // Only the record id is posted, yet the slip asserted below carries the stored account,
        // total and bank code.
        var cevap = await RestIle("Belge/SanalPosLogoyaGonder", new { logicalref = id });

        Assert.Equal(1, (int)cevap["resultObject"]!["restSonuc"]!);
        // The slip is found through NOTES1, which receives the record's Lineexp text.
        var slip = Alinan("arpSlips", "NOTES1", "Sanal pos " + Ek);
        Assert.Equal(cari, (int)slip["CLCARDREF"]!);
        Assert.Equal(300, (double)slip["TOTAL_CREDIT"]!);
        Assert.Equal("VPOS" + Ek, (string?)slip["BANKACC_CODE"]);
        using var context = new LogoContext();
        // After a successful send, the record's ErpStatus must be 1.
        Assert.Equal(1, context.DvPos.Single(p => p.Logicalref == id).ErpStatus);
    }
}
