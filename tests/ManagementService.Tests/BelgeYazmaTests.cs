/*
 * Tests the Belge endpoints that write and list documents, end to end through an HTTP client that
 * is logged in as the administrator. A typical test first inserts the cards it needs with a fresh
 * LogoContext, then posts a JSON body through the shared ServisFixture. It then opens new
 * LogoContext instances to read the rows the service wrote. The list and detail tests seed
 * VALVONIX_ rows themselves, partly through the raw-SQL helper Satir, and then expect exactly
 * their own record back. Every document number and reference is made unique per run, because all
 * tests share one database. The Collection attribute makes xUnit run these tests one at a time
 * with the one fixture.
 */
using System.Net;
using System.Net.Http.Json;
using ManagementDataAccess.Models;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json.Linq;
using Xunit;
using static ManagementService.Tests.ServisFixture;

namespace ManagementService.Tests;

// servisTuru "0": belgeler Logo tablolarına doğrudan yazılır (BllSiparis, BllDvOrderFiche, BllInvoice, BllStfiche, BllTalepFis, OperasyonERP)
[Collection("Servis")]
public class BelgeYazmaTests(ServisFixture servis)
{
    /// <summary>
    /// Document numbers are the prefix plus the first 8 hex digits of a new GUID, so "SIP" gives an
    /// 11-character number. Some tests depend on this length: "TUZUN16-" gives exactly 16
    /// characters, and "FUZUN-NUMARA" gives 20.
    /// </summary>
    private static string No(string onEk) => onEk + Guid.NewGuid().ToString("N")[..8];

    /// <summary>
    /// Inserts one customer card and one item card, and returns their keys for use as Clientref and
    /// Stockref in request bodies.
    /// </summary>
    private static (int cari, int malzeme) Kartlar()
    {
        using var db = new LogoContext();
        var cari = new LgClcard { Code = No("C"), Definition = "Deneme Ltd", Active = 0, Cardtype = 3 };
        var malzeme = new LgItem { Tracktype = 0 };
        db.LgClcard.Add(cari);
        db.LgItem.Add(malzeme);
        db.SaveChanges();
        // The Logicalref values are read after SaveChanges, which is when EF has filled in the
        // keys the database generated.
        return (cari.Logicalref, malzeme.Logicalref);
    }

    // 2 x 50 + %20 KDV: satır neti 100, KDV 20 (istemci satır neti ve KDV'yi hesaplanmış gönderir)
    private static object Fis(int cari, int malzeme, short trcode, string fisNo, int logicalref = 0) => new
    {
        FisBaslik = new { Logicalref = logicalref, Ficheno = fisNo, Trcode = trcode, Clientref = cari, Date = DateTime.Today, Sourceindex = 1, Revisioncode = fisNo },
        FisDetaylar = new[] { new { Stockref = malzeme, Amount = 2.0, Price = 50.0, Vat = 20.0, Linenet = 100.0, Vatamnt = 20.0, Uomref = 1, Usref = 1, Guid = Guid.NewGuid().ToString() } },
    };

    /// <summary>
    /// Checks several things: a posted order writes a header and one line, an order with no lines
    /// writes nothing, approval sets the status, and two line discounts are chained.
    /// </summary>
    [Fact]
    public async Task SiparisOlusturBaslikVeSatirYazar_SatirsizSiparisYazilmaz()
    {
        var (cari, malzeme) = Kartlar();
        var istemci = await servis.GirisYap(YoneticiMail, YoneticiSifre);
        string fisNo = No("SIP");
        // The response is expected to echo the header back with camel-case keys, under
        // resultObject.fisBaslik.
        var cevap = await servis.Post(istemci, "Belge/SiparisOlustur", Fis(cari, malzeme, 1, fisNo));
        Assert.Equal(fisNo, (string?)cevap["resultObject"]!["fisBaslik"]!["ficheno"]);
        string bos = No("SIP");
        // The response to the order with no lines is ignored on purpose; the assertion on its
        // number comes after the database reads.
        await servis.Post(istemci, "Belge/SiparisOlustur", new { FisBaslik = new { Ficheno = bos, Trcode = 1, Clientref = cari }, FisDetaylar = Array.Empty<object>() });

        using var db = new LogoContext();
        var fis = db.LgOrfiche.Single(a => a.Ficheno == fisNo);
        var satir = db.LgOrfline.Single(a => a.Ordficheref == fis.Logicalref);
        // Nettotal of 120 is the line net of 100 plus the 20 VAT that Fis sends. The line carries
        // the header's trcode of 1.
        Assert.Equal((cari, 120.0, 100.0, (short?)1), (fis.Clientref!.Value, fis.Nettotal!.Value, satir.Total!.Value, satir.Trcode));
        Assert.False(db.LgOrfiche.Any(a => a.Ficheno == bos));

        var onay = await servis.Post(istemci, "Belge/SiparisOnaylama", new { Logicalref = fis.Logicalref, Status = 4 });
        Assert.Equal(4, (int)onay["status"]!);
        // A new context is needed here because the row loaded through db is already tracked, and
        // EF would return the tracked instance with its old Status.
        Assert.Equal((short?)4, new LogoContext().LgOrfiche.Single(a => a.Logicalref == fis.Logicalref).Status);

        // carisi olmayan sipariş de yazılır; %10 ve %20 iskontoda ikincisi ilkinden sonraki fiyata uygulanır (100 -> 10, 90 -> 18)
        string iskontolu = No("SIP");
        // The anonymous body becomes a JObject so that Clientref can be removed, which makes the
        // key absent rather than 0, and discount fields the anonymous type lacks can be added.
        var govde = JObject.FromObject(Fis(0, malzeme, 1, iskontolu));
        ((JObject)govde["FisBaslik"]!).Remove("Clientref");
        govde["FisDetaylar"]![0]!["Discount1"] = 10.0;
        govde["FisDetaylar"]![0]!["Discount2"] = 20.0;
        await servis.Post(istemci, "Belge/SiparisOlustur", govde);
        var iskontoluFis = new LogoContext().LgOrfiche.Single(a => a.Ficheno == iskontolu);
        // The discount rows are the lines with Linetype 2, taken in Lineno order: 10% of 100 gives
        // 10, then 20% of the remaining 90 gives 18. Rounding to 6 places absorbs floating-point
        // error.
        Assert.Equal(new[] { 10.0, 18.0 }, new LogoContext().LgOrfline.Where(a => a.Ordficheref == iskontoluFis.Logicalref && a.Linetype == 2).OrderBy(a => a.Lineno).Select(a => a.Total!.Value).ToList().Select(t => Math.Round(t, 6)));
    }

    /// <summary>
    /// Covers the offer lifecycle: create, reject a duplicate, revise, approve, change status,
    /// convert to an order, and delete. It then checks revision numbers that need shortening,
    /// percentage-only discounts, lines with a repeated Guid, and deletion of offers that have no
    /// revision code.
    /// </summary>
    [Fact]
    public async Task TeklifOlusturRevizyonOnayVeSiparis()
    {
        var (cari, malzeme) = Kartlar();
        var istemci = await servis.GirisYap(YoneticiMail, YoneticiSifre);
        string fisNo = No("T");
        var ilk = await servis.Post(istemci, "Belge/TeklifOlustur", Fis(cari, malzeme, 1, fisNo));
        // The first offer's key is used later as the Logicalref of the revision, the approval, the
        // conversion and the deletion.
        int ilkRef = (int)ilk["resultObject"]!["fisBaslik"]!["logicalref"]!;
        // aynı numara ve türde ikinci teklif yazılmaz, kaydedilmiş gibi dönmez
        Assert.Equal(JTokenType.Null, (await servis.Post(istemci, "Belge/TeklifOlustur", Fis(cari, malzeme, 1, fisNo)))["resultObject"]!.Type);
        Assert.Equal(1, new LogoContext().DvOrderfiches.Count(a => a.Ficheno == fisNo));
        // The raw PostAsync is used so that the HTTP status can be checked; int.MaxValue serves as
        // a key that no offer has.
        Assert.Equal(HttpStatusCode.NotFound, (await istemci.PostAsync("api/Belge/TeklifOnaylama", JsonContent.Create(new { Logicalref = int.MaxValue, Status = 2 }))).StatusCode);
        // Sending the first offer's Logicalref turns this post into a revision of that offer, not
        // a new offer.
        var rev = await servis.Post(istemci, "Belge/TeklifOlustur", Fis(cari, malzeme, 1, fisNo, ilkRef));
        Assert.True((bool)rev["resultObject"]!["status"]!);

        using (var db = new LogoContext())
        {
            var eski = db.DvOrderfiches.Single(a => a.Logicalref == ilkRef);
            var yeni = db.DvOrderfiches.Single(a => a.Ficheno == fisNo + "_R1");
            // The old offer is expected to get Revision 1 and a Revisionref pointing to the new
            // row, which is numbered fisNo + "_R1" and totals 120.
            Assert.Equal((1, yeni.Logicalref, 120.0), (eski.Revision!.Value, eski.Revisionref!.Value, yeni.Nettotal!.Value));
            Assert.Equal(100, db.DvOrderfichelines.Single(a => a.Ficheref == yeni.Logicalref).Total);
        }

        await servis.Post(istemci, "Belge/TeklifOnaylama", new { Logicalref = ilkRef, Status = 2 });
        // TeklifDurumDegistir takes the id as a string, and durum 3 is expected to end up in
        // Crmstatus.
        var durum = await servis.Post(istemci, "Belge/TeklifDurumDegistir", new { id = ilkRef.ToString(), durum = 3 });
        Assert.True((bool)durum["success"]!);
        string sipNo = No("TS");
        var sip = JObject.FromObject(Fis(cari, malzeme, 1, sipNo, ilkRef));
        // The order is built with the first offer's key as Logicalref, which links it to that
        // offer, and with a new number for the order.
        await servis.Post(istemci, "Belge/TekliftenSiparisOlustur", sip);
        using (var db = new LogoContext())
        {
            var teklif = db.DvOrderfiches.Single(a => a.Logicalref == ilkRef);
            // After conversion the approval Status of 2 remains, Crmstatus is 3 from the status
            // change, and Senderp is 1.
            Assert.Equal((2, 3, 1), (teklif.Status!.Value, teklif.Crmstatus!.Value, teklif.Senderp!.Value));
            Assert.True(db.LgOrfiche.Any(a => a.Ficheno == sipNo));
        }

        var sil = await servis.Post(istemci, "Belge/TeklifSil", new { logicalref = ilkRef });
        Assert.True((bool)sil["resultObject"]!["status"]!);
        // Fis sets Revisioncode to fisNo for both the original and its _R1 revision, so the
        // deletion is expected to remove both rows.
        Assert.False(new LogoContext().DvOrderfiches.Any(a => a.Revisioncode == fisNo));

        // Local helper that posts an offer and returns the logicalref the service assigned.
        async Task<int> Teklif(object govde) => (int)(await servis.Post(istemci, "Belge/TeklifOlustur", govde))["resultObject"]!["fisBaslik"]!["logicalref"]!;
        // 16 karakterlik numaranın revizyonunda ana numara kısalır, "_R1" eki kalır
        string uzun = No("TUZUN16-");
        int uzunRef = await Teklif(Fis(cari, malzeme, 1, uzun));
        await servis.Post(istemci, "Belge/TeklifOlustur", Fis(cari, malzeme, 1, uzun, uzunRef));
        // iskontosu yalnız yüzde ile verilen satır ve fiyatı olmayan satır
        var iskontolu = JObject.FromObject(Fis(cari, malzeme, 1, No("TI")));
        iskontolu["FisDetaylar"]![0]!["Discount1"] = 10.0;
        ((JArray)iskontolu["FisDetaylar"]!).Add(JObject.FromObject(new { Stockref = malzeme, Amount = 1.0, Price = 0.0, Vat = 20.0, Guid = Guid.NewGuid().ToString() }));
        ((JArray)iskontolu["FisDetaylar"]!).Add(iskontolu["FisDetaylar"]![1]!.DeepClone()); // aynı Guid'li satır bir kez yazılır
        int iskontoluRef = await Teklif(iskontolu);
        // revizyon kodu boş iki tekliften biri silinince öbürü kalır
        JObject Kodsuz() { var t = JObject.FromObject(Fis(cari, malzeme, 1, No("TK"))); ((JObject)t["FisBaslik"]!).Remove("Revisioncode"); return t; }
        int kodsuz1 = await Teklif(Kodsuz()), kodsuz2 = await Teklif(Kodsuz());
        await servis.Post(istemci, "Belge/TeklifSil", new { logicalref = kodsuz1 });
        using (var db = new LogoContext())
        {
            string revizyonNo = uzun[..13] + "_R1";
            var uzunRevizyon = db.DvOrderfiches.Single(a => a.Ficheno == revizyonNo);
            Assert.Equal(uzunRevizyon.Logicalref, db.DvOrderfiches.Single(a => a.Logicalref == uzunRef).Revisionref);
            var satirlar = db.DvOrderfichelines.Where(a => a.Ficheref == iskontoluRef).OrderBy(a => a.Logicalref).ToList();
            // A 10% discount on the 100 net gives 90, and 20% VAT on 90 gives 18.
            Assert.Equal((90.0, 18.0), (Math.Round(satirlar[0].Linenet!.Value, 6), Math.Round(satirlar[0].Vatamnt!.Value, 6)));
            // Only the first line and the priceless line are stored, and the priceless line's
            // Discount is 0.
            Assert.Equal((2, 0.0), (satirlar.Count, satirlar[1].Discount!.Value));
            Assert.Equal((false, true), (db.DvOrderfiches.Any(a => a.Logicalref == kodsuz1), db.DvOrderfiches.Any(a => a.Logicalref == kodsuz2)));
        }
    }

    /// <summary>
    /// Runs once as a sales invoice and once as a purchase invoice. Each run expects an invoice, a
    /// linked stock fiche and line, a customer transaction and a payment row.
    /// </summary>
    [Theory]
    [InlineData(8, 4)] // satış faturası: stok çıkışı (IOCODE 4), cari borç
    [InlineData(1, 1)] // alış faturası: stok girişi
    public async Task FaturaOlusturFaturaStokVeCariHareketYazar(short trcode, short ioCode)
    {
        var (cari, malzeme) = Kartlar();
        var istemci = await servis.GirisYap(YoneticiMail, YoneticiSifre);
        string fisNo = No("F");
        var govde = JObject.FromObject(Fis(cari, malzeme, trcode, fisNo));
        govde["FisBaslik"]!["Trrate"] = 2.0; // ödeme hareketinin tutarı yerel para: 120, işlem dövizinde 60
        var cevap = await servis.Post(istemci, "Belge/FaturaOlustur", govde);
        Assert.Equal(0, (int)cevap["resultCode"]!);

        using var db = new LogoContext();
        var fatura = db.LgInvoice.Single(a => a.Ficheno == fisNo);
        // The stock fiche and its line are found through Invoiceref. The line must also point to
        // that fiche through Stficheref.
        var stokFis = db.LgStfiche.Single(a => a.Invoiceref == fatura.Logicalref);
        var satir = db.LgStline.Single(a => a.Invoiceref == fatura.Logicalref);
        Assert.Equal((trcode, 120.0), (fatura.Trcode!.Value, fatura.Nettotal!.Value));
        Assert.Equal((stokFis.Logicalref, ioCode, 100.0), (satir.Stficheref!.Value, satir.Iocode!.Value, satir.Linenet!.Value));
        Assert.Equal(120, db.LgClflines.Single(a => a.Sourcefref == fatura.Logicalref && a.Modulenr == 4).Amount);
        // The payment total is the local amount of 120, not the 60 in transaction currency that
        // Trrate 2 would give.
        Assert.Equal(120, db.LgPaytrans.Single(a => a.Ficheref == fatura.Logicalref && a.Modulenr == 4).Total);
        // eklenenKayitlar is expected to hold exactly one key: the invoice's.
        Assert.Equal(fatura.Logicalref, (int)Assert.Single((JArray)cevap["resultObject"]!["eklenenKayitlar"]!));

        // carisiz fatura da satırıyla yazılır
        var carisiz = JObject.FromObject(Fis(0, malzeme, trcode, No("F")));
        ((JObject)carisiz["FisBaslik"]!).Remove("Clientref");
        // An invoice with no Clientref key must still return one key, and its stock line must
        // carry the item.
        int carisizId = (int)Assert.Single((JArray)(await servis.Post(istemci, "Belge/FaturaOlustur", carisiz))["resultObject"]!["eklenenKayitlar"]!);
        Assert.Equal(malzeme, db.LgStline.Single(a => a.Invoiceref == carisizId).Stockref);

        // 16 karakterden uzun numara kısaltılarak yazılır; aynı numara yeniden gelince var olan fatura bulunur
        string uzun = No("FUZUN-NUMARA");
        await servis.Post(istemci, "Belge/FaturaOlustur", Fis(cari, malzeme, trcode, uzun));
        // The second post with the same over-long number must be reported as already existing, not
        // written again.
        Assert.Equal("Bazı faturalar zaten mevcut!", (string?)(await servis.Post(istemci, "Belge/FaturaOlustur", Fis(cari, malzeme, trcode, uzun)))["resultMessage"]);
        // The stored number is the first 16 of its 20 characters, and exactly one invoice has it.
        string kisa = uzun[..16];
        Assert.Equal(1, new LogoContext().LgInvoice.Count(a => a.Ficheno == kisa));
    }

    /// <summary>
    /// Writes a delivery note with trcode 8, finds it by number, ships it with TeslimatSevket, and
    /// checks the header fields the shipment set.
    /// </summary>
    [Fact]
    public async Task StokFisiOlusturIrsaliyeGetirVeSevket()
    {
        var (cari, malzeme) = Kartlar();
        var istemci = await servis.GirisYap(YoneticiMail, YoneticiSifre);
        string fisNo = No("I");
        var govde = JObject.FromObject(Fis(cari, malzeme, 8, fisNo));
        govde["FisBaslik"]!["Trnet"] = 50.0; // işlem dövizindeki net tutar
        await servis.Post(istemci, "Belge/StokFisiOlustur", govde);
        // The blank entry in fichenos must add no result, so the single match must be the note
        // just written.
        var bulunan = await servis.Post(istemci, "Belge/IrsaliyeGetirByFisNo", new { fichenos = new[] { fisNo, " " }, trcode = 8 });
        var irsaliye = Assert.Single((JArray)bulunan["resultObject"]!);
        int id = (int)irsaliye["logicalref"]!;

        await servis.Post(istemci, "Belge/TeslimatSevket", new { id, genexp5 = "Teslim edildi", genexp6 = "Araç 1", controlInfo = 1 });
        using var db = new LogoContext();
        var fis = db.LgStfiche.Single(a => a.Logicalref == id);
        var satir = db.LgStline.Single(a => a.Stficheref == id);
        Assert.Equal((cari, (short?)1, "Teslim edildi", 50.0), (fis.Clientref!.Value, fis.Controlinfo, fis.Genexp5, fis.Trnet!.Value));
        // The stock line of a trcode-8 note goes out of stock, so Iocode is 4.
        Assert.Equal((malzeme, 2.0, (short?)4), (satir.Stockref!.Value, satir.Amount!.Value, satir.Iocode));

        // carisiz irsaliyenin iskonto satırı da yazılır
        var carisiz = JObject.FromObject(Fis(0, malzeme, 8, No("I")));
        ((JObject)carisiz["FisBaslik"]!).Remove("Clientref");
        carisiz["FisDetaylar"]![0]!["Discount1"] = 10.0;
        int carisizId = (int)(await servis.Post(istemci, "Belge/StokFisiOlustur", carisiz))["resultObject"]!["logicalref"]!;
        // A note with a 10% discount must produce an item line with Linetype 0 and then a discount
        // line with Linetype 2, in key order.
        Assert.Equal(new short?[] { 0, 2 }, db.LgStline.Where(a => a.Stficheref == carisizId).OrderBy(a => a.Logicalref).Select(a => a.Linetype).ToList());
    }

    /// <summary>
    /// Posts a warehouse transfer and expects two stock lines on one fiche: one leaving the source
    /// and one entering the target.
    /// </summary>
    [Fact]
    public async Task DepoTransferiKaynaktanCikisHedefeGirisYazar()
    {
        var (_, malzeme) = Kartlar();
        var istemci = await servis.GirisYap(YoneticiMail, YoneticiSifre);
        string fisNo = No("D");
        // Sourceindex is removed from the header, so the warehouses come only from kaynakDepo and
        // hedefDepo.
        var fis = JObject.FromObject(Fis(0, malzeme, 25, fisNo));
        ((JObject)fis["FisBaslik"]!).Remove("Sourceindex");
        // This endpoint takes the fiche and its lines as a JSON string in fisVeDetaylar, not as a
        // nested object.
        var cevap = await servis.Post(istemci, "Belge/DepoTransferiOlustur", new { fisVeDetaylar = fis.ToString(), kaynakDepo = 1, hedefDepo = 2 });
        Assert.Equal(0, (int)cevap["resultCode"]!);

        using var db = new LogoContext();
        var stokFis = db.LgStfiche.Single(a => a.Ficheno == fisNo);
        var satirlar = db.LgStline.Where(a => a.Stficheref == stokFis.Logicalref).OrderBy(a => a.Logicalref).ToList();
        Assert.Equal((short?)25, stokFis.Trcode);
        // The first line, by key, has Iocode 3 and source warehouse 1; the second has Iocode 2 and
        // target warehouse 2.
        Assert.Equal(new short?[] { 3, 2 }, satirlar.Select(a => a.Iocode));
        Assert.Equal(new short?[] { 1, 2 }, satirlar.Select(a => a.Sourceindex));
    }

    /// <summary>
    /// Writes a demand fiche with one line and expects the list endpoint to return exactly that
    /// fiche when searched by its number.
    /// </summary>
    [Fact]
    public async Task TalepFisiOlusturVeListele()
    {
        var (_, malzeme) = Kartlar();
        var istemci = await servis.GirisYap(YoneticiMail, YoneticiSifre);
        string fisNo = No("TF");
        await servis.Post(istemci, "Belge/TalepFisiOlustur", Fis(0, malzeme, 1, fisNo));
        using (var db = new LogoContext())
        {
            var fis = db.LgDemandfiches.Single(a => a.Ficheno == fisNo);
            var satir = db.LgDemandlines.Single(a => a.Demandficheref == fis.Logicalref);
            Assert.Equal((malzeme, 2.0), (satir.Itemref!.Value, satir.Amount!.Value));
        }
        var liste = await servis.Post(istemci, "Belge/TalepFisListesi", new { aranan = fisNo });
        Assert.Equal(fisNo, (string?)Assert.Single((JArray)liste["resultObject"]!)["ficheno"]);
    }

    /// <summary>
    /// Trcode 1 expects a cash line on cash register 3. Trcode 70 expects a bank line on bank 4 and
    /// account 5. Both cases also expect a customer transaction and a payment row of 250.
    /// </summary>
    [Theory]
    [InlineData(1)]  // nakit: cari hareket + kasa hareketi
    [InlineData(70)] // kredi kartı: cari fiş + cari hareket + banka hareketi
    public async Task TahsilatEkleCariVeKasaYaDaBankaHareketiYazar(short trcode)
    {
        var (cari, _) = Kartlar();
        var istemci = await servis.GirisYap(YoneticiMail, YoneticiSifre);
        string fisNo = No("TH");
        // This endpoint takes upper-case field names. The cash register, bank and POS ids are
        // given together, and each case reads only the ones it uses.
        var cevap = await servis.Post(istemci, "Belge/TahsilatEkle", new { ID = 1, FICHENO = fisNo, TRCODEEXP = "", TRCODE = trcode, CLIENTREF = cari, NETTOTAL = 250.0, DATE_ = DateTime.Today, LOGO_KASA_ID = 3, LOGO_BANKA_ID = 4, LOGO_POS_ID = 5, GENEXP1 = "Tahsilat" });
        Assert.Equal(0, (int)cevap["resultCode"]!);

        using var db = new LogoContext();
        // The customer transaction is found by its Tranno, which equals the posted number.
        var cariHareket = db.LgClflines.Single(a => a.Tranno == fisNo && a.Clientref == cari);
        Assert.Equal((trcode, 250.0), (cariHareket.Trcode!.Value, cariHareket.Amount!.Value));
        Assert.Equal(250, db.LgPaytrans.Single(a => a.Cardref == cari).Total);
        // For cash, the customer transaction's Sourcefref must be the key of the cash line, which
        // links the two.
        if (trcode == 1)
            Assert.Equal((3, cariHareket.Sourcefref), (db.LgKsline.Single(a => a.Ficheno == fisNo).Cardref!.Value, (int?)db.LgKsline.Single(a => a.Ficheno == fisNo).Logicalref));
        else
        {
            Assert.Equal((4, 5), (db.LgBnfline.Single(a => a.Tranno == fisNo).Bankref!.Value, db.LgBnfline.Single(a => a.Tranno == fisNo).Bnaccref!.Value));
            // aynı numarayla banka tahsilatı (20): cari hareketi kartın değil kendi banka fişinin satırına bağlanır
            await servis.Post(istemci, "Belge/TahsilatEkle", new { ID = 1, FICHENO = fisNo, TRCODEEXP = "", TRCODE = 20, CLIENTREF = cari, NETTOTAL = 250.0, DATE_ = DateTime.Today, LOGO_BANKA_ID = 4, GENEXP1 = "Banka" });
            // A bank collection (trcode 20) with the same number writes its own bank fiche. The
            // customer transaction with trcode 20 must point to that fiche's line, not to the line
            // from the card payment.
            int bankaFisi = db.LgBnfiche.Single(a => a.Ficheno == fisNo).Logicalref;
            Assert.Equal(db.LgBnfline.Single(a => a.Tranno == fisNo && a.Sourcefref == bankaFisi).Logicalref, db.LgClflines.Single(a => a.Tranno == fisNo && a.Trcode == 20).Sourcefref);
        }
    }

    /// <summary>
    /// A cheque collection must write a cheque card, a movement, a roll and a customer transaction.
    /// The same request with an empty cheque list must be rejected.
    /// </summary>
    [Fact]
    public async Task CekSenetEkleCekBordroVeHareketleriYazar_CeksizIstekReddedilir()
    {
        var (cari, _) = Kartlar();
        var istemci = await servis.GirisYap(YoneticiMail, YoneticiSifre);
        string fisNo = No("CK");
        var istek = new { tahsilatTuru = 2, tutar = 500.0, cariID = cari, baslik = "Çek", aciklama = "Çek tahsilatı", kasaID = 0, fisNo, salesmanRef = 0, vadeTarihi = DateTime.Today.AddDays(30),
            CekSenetBilgiList = new[] { new { seriNo = "A1", tutar = 500.0, vadeTarihi = DateTime.Today.AddDays(30), borclu = "Deneme", ciro = 0 } } };
        var cevap = await servis.Post(istemci, "Belge/CekSenetEkle", istek);
        Assert.Equal(("İşlem başarılı", false), ((string?)cevap["resultObject"]!["msg"], (bool)cevap["resultObject"]!["hata"]!));
        var ceksiz = JObject.FromObject(istek);
        ceksiz["CekSenetBilgiList"] = new JArray();
        // The rejection message is read from the top-level "message" key, not from resultObject.
        Assert.Equal("Çek bilgisi eksik!", (string?)(await servis.Post(istemci, "Belge/CekSenetEkle", ceksiz))["message"]);

        using var db = new LogoContext();
        // The cheque card is found by Serino equal to fisNo, not by the "A1" sent as seriNo.
        var cek = db.LgCscard.Single(a => a.Serino == fisNo);
        var hareket = db.LgCstrans.Single(a => a.Csref == cek.Logicalref);
        // The roll is reached through the movement's Rollref, and its Cardref must be the
        // customer.
        var bordro = db.LgCsrolls.Single(a => a.Logicalref == hareket.Rollref);
        Assert.Equal((500.0, cari), (cek.Amount!.Value, bordro.Cardref!.Value));
        Assert.Equal(500, db.LgClflines.Single(a => a.Sourcefref == bordro.Logicalref && a.Clientref == cari).Amount);
    }

    /// <summary>
    /// Walks a virtual POS record through create, customer assignment, status change, listing and
    /// sending to Logo.
    /// </summary>
    [Fact]
    public async Task SanalPosEkleListeleCariBagLogoyaGonder()
    {
        var (cari, _) = Kartlar();
        var istemci = await servis.GirisYap(YoneticiMail, YoneticiSifre);
        var pos = (JObject)(await servis.Post(istemci, "Belge/SanalPosEkleGuncelle", new { Tarih = DateTime.Today, Total = 75.0, CustomerName = "Kart Sahibi", Status = 1, Bankaref = 4, Bankaccref = 5, Branch = 0, Guid = Guid.NewGuid().ToString() }))["resultObject"]!;
        int id = (int)pos["logicalref"]!;
        await servis.Post(istemci, "Belge/SanalPosClcardUpdate", new { logicalref = id, clientref = cari });
        await servis.Post(istemci, "Belge/SanalPosStatusDegistir", new { id, status = 5 });
        using (var db = new LogoContext()) // VALVONIX_POS görünümü DV_POS'un satırını gösterir
        {
            var kayit = db.DvPos.Single(a => a.Logicalref == id);
            Assert.Equal((cari, 5), (kayit.Clientref!.Value, kayit.ErpStatus!.Value));
            // The list endpoint reads ValvonixPos, so the test adds that row itself, copying Tarih
            // and Guid from the stored DvPos row.
            db.ValvonixPos.Add(new ValvonixPos { Logicalref = id, Clientref = cari, Tarih = kayit.Tarih, Total = 75, Status = 1, Bankaref = 4, Bankaccref = 5, Definition = "Deneme Ltd", Guid = kayit.Guid });
            db.SaveChanges();
        }
        // The date range runs from today to tomorrow, which covers the record dated today.
        var liste = await servis.Post(istemci, "Belge/SanalPosListele", new { aranan = "", cariId = cari, tarih1 = DateTime.Today, tarih2 = DateTime.Today.AddDays(1), tumunuGetir = false });
        Assert.Equal(id, (int)Assert.Single((JArray)liste["resultObject"]!)["logicalref"]!);

        var cevap = await servis.Post(istemci, "Belge/SanalPosLogoyaGonder", new { logicalref = id });
        using var db2 = new LogoContext();
        // The fiche number key is read without regard to case.
        string fisNo = (string)((JObject)cevap["resultObject"]!).GetValue("FICHENO", StringComparison.OrdinalIgnoreCase)!;
        Assert.Equal(75, db2.LgClflines.Single(a => a.Tranno == fisNo && a.Clientref == cari && a.Trcode == 70).Amount);
        // After sending, ErpStatus is expected to go from the 5 set earlier back to 1.
        Assert.Equal(1, db2.DvPos.Single(a => a.Logicalref == id).ErpStatus);
    }

    [Fact]
    public async Task FisOnaylaGuncelleListeleVeKaldir()
    {
        var istemci = await servis.GirisYap(YoneticiMail, YoneticiSifre);
        // A random order key between 1,000,000 and int.MaxValue - 1 (the upper bound is exclusive)
        // keeps approval rows from different runs apart.
        int siparis = Random.Shared.Next(1_000_000, int.MaxValue);
        var onay = (JObject)(await servis.Post(istemci, "Belge/FisOnaylama", new { Ordficheref = siparis, Approve1 = 1, Approve1user = 7, Approve1text = "Uygun" }))["resultObject"]!;
        int id = (int)onay["logicalref"]!;
        onay["approve2"] = 1;
        // The returned record, carrying its logicalref and now approve2, is posted back. The
        // assertions expect the same row to be updated, not a second row added.
        await servis.Post(istemci, "Belge/FisOnaylama", onay);
        using (var db = new LogoContext())
            Assert.Equal((siparis, 1, 1), (db.LgApprove.Single(a => a.Logicalref == id).Ordficheref!.Value, db.LgApprove.Single(a => a.Logicalref == id).Approve1, db.LgApprove.Single(a => a.Logicalref == id).Approve2!.Value));

        await servis.Post(istemci, "Belge/FisOnayKaldir", new { Logicalref = id });
        Assert.False(new LogoContext().LgApprove.Any(a => a.Logicalref == id));

        using (var db = new LogoContext())
        {
            // OnayListele reads ValvonixApproved, so a row is seeded there even though the
            // LgApprove row was just removed.
            db.ValvonixApproved.Add(new ValvonixApproved { Logicalref = id, Ordficheref = siparis, Approve1 = 1, Approve1text = "Uygun" });
            db.SaveChanges();
        }
        var liste = await servis.Post(istemci, "Belge/OnayListele", new { modnr = 1 });
        Assert.Contains(((JArray)liste["resultObject"]!), a => (int?)a["ordficheref"] == siparis);
    }

    // Anahtarsız VALVONIX_ görünümlerine (stand-in'de tablo) satır: verilmeyen NOT NULL sütunlar 0
    private static void Satir(LogoContext db, string gorunum, Dictionary<string, object> degerler)
    {
        // The table name is built from the company and period numbers.
        string tablo = $"VALVONIX_{StandInVeritabani.FirmaNo}_{StandInVeritabani.DonemNo}_{gorunum}";
        foreach (var sutun in db.Database.SqlQueryRaw<string>($"SELECT name AS Value FROM pragma_table_info('{tablo}') WHERE \"notnull\" = 1").ToList())
            degerler.TryAdd(sutun, 0);
        // Dictionary Keys and Values enumerate in the same order, so with three keys the statement
        // reads "VALUES ({0},{1},{2})", and ExecuteSqlRaw sends the values as parameters in that
        // order.
        db.Database.ExecuteSqlRaw($"INSERT INTO {tablo} ({string.Join(",", degerler.Keys)}) VALUES ({string.Join(",", degerler.Keys.Select((_, i) => "{" + i + "}"))})", degerler.Values.ToArray());
    }

    /// <summary>
    /// Seeds an order header, its line and approval-flow rows, then checks the order list and
    /// detail endpoints and the pending-order endpoints.
    /// </summary>
    [Fact]
    public async Task SiparisVeBekleyenSiparisListeleriVeDetaylari()
    {
        var istemci = await servis.GirisYap(YoneticiMail, YoneticiSifre);
        int id = Random.Shared.Next(1_000_000, int.MaxValue);
        string fisNo = No("LS");
        using (var db = new LogoContext())
        {
            db.ValvonixOrfiche.Add(new ValvonixOrfiche { Logicalref = id, Ficheno = fisNo, Date = DateTime.Today, Clientref = 5, Definition = "Deneme Ltd" });
            db.SaveChanges();
            Satir(db, "ORFLINE", new() { ["ORDFICHEREF"] = id, ["FICHENO"] = fisNo, ["CLIENTREF"] = 5 });
            Satir(db, "ONAY_AKISI_FICHE", new() { ["ORFLOGICALREF"] = id, ["ORFFICHENO"] = fisNo, ["ORFDATE"] = DateTime.Today, ["ORFSTATUS"] = "Onay Bekliyor", ["CLIENTREF"] = 5, ["ORFCYPHCODE"] = "YK1", ["ORFSPECODE"] = "OK1" });
            Satir(db, "ONAY_AKISI", new() { ["ORFLOGICALREF"] = id, ["ORFFICHENO"] = fisNo, ["CLIENTREF"] = 5 });
        }
        var liste = await servis.Post(istemci, "Belge/SiparisListesi", new { aranan = fisNo });
        Assert.Equal(id, (int)Assert.Single((JArray)liste["resultObject"]!)["logicalref"]!);
        var detay = await servis.Post(istemci, "Belge/SiparisDetaylari", new { fisId = id });
        // The detail response uses the lower-case key "resultobject", unlike the other endpoints.
        Assert.Equal(fisNo, (string?)Assert.Single((JArray)detay["resultobject"]!)["ficheno"]);
        Assert.Equal(fisNo, (string?)detay["siparisMaster"]!["ficheno"]);
        // satırında carisi olmayan siparişin başlığı da gelir
        using (var db = new LogoContext())
        {
            // The second header uses id - 1, and neither it nor its line has a Clientref.
            db.ValvonixOrfiche.Add(new ValvonixOrfiche { Logicalref = id - 1, Ficheno = fisNo + "C", Date = DateTime.Today });
            db.SaveChanges();
            Satir(db, "ORFLINE", new() { ["ORDFICHEREF"] = id - 1, ["FICHENO"] = fisNo + "C" });
        }
        Assert.Equal(fisNo + "C", (string?)(await servis.Post(istemci, "Belge/SiparisDetaylari", new { fisId = id - 1 }))["siparisMaster"]!["ficheno"]);

        // clCyphcode and clSpecode match ORFCYPHCODE and ORFSPECODE in the seeded approval-flow
        // row.
        var bekleyen = await servis.Post(istemci, "Belge/BekleyenSiparisListesi", new { aranan = fisNo, clCyphcode = "YK1", clSpecode = "OK1", sevkedilebilir = false, onaySeviyesi = 1 });
        Assert.Equal(id, (int)Assert.Single((JArray)bekleyen["resultObject"]!)["orflogicalref"]!);
        var akis = await servis.Post(istemci, "Belge/BekleyenSiparisDetaylari", new { fisId = id });
        Assert.Equal(fisNo, (string?)Assert.Single((JArray)akis["resultobject"]!)["orfficheno"]);
    }

    /// <summary>
    /// Seeds one offer, invoice, stock fiche and demand line under a single id and number, then
    /// checks each list and detail endpoint returns exactly that record.
    /// </summary>
    [Fact]
    public async Task TeklifFaturaStokVeTalepListeleriDetaylariyla()
    {
        var istemci = await servis.GirisYap(YoneticiMail, YoneticiSifre);
        int id = Random.Shared.Next(1_000_000, int.MaxValue);
        string fisNo = No("LF");
        using (var db = new LogoContext())
        {
            db.ValvonixTeklifs.Add(new ValvonixTeklif { Logicalref = id, Ficheno = fisNo, Date = DateTime.Today });
            db.Valvonix00103TeklifDetays.Add(new ValvonixTeklifDetay { Logicalref = id, Ficheref = id, Ficheno = fisNo, Total = 100 });
            db.ValvonixInvoice.Add(new ValvonixInvoice { Logicalref = id, Ficheno = fisNo, Date = DateTime.Today });
            db.ValvonixStfiche.Add(new ValvonixStfiche { Logicalref = id, Ficheno = fisNo, Date = DateTime.Today });
            db.ValvonixStline.Add(new ValvonixStline { Logicalref = id, Stficheref = id, Invoiceref = id, Ficheno = fisNo, Date = DateTime.Today, Total = 100 });
            db.ValvonixDemandlines.Add(new ValvonixDemandline { Logicalref = id, Ficheno = fisNo });
            db.SaveChanges();
        }
        // Each tuple names the endpoint, the body and the key that holds the result array;
        // StokFisDetaylari returns its rows under resultRecords.
        foreach (var (yol, govde, dizi) in new (string, object, string)[] {
            ("TeklifListesi", new { aranan = fisNo }, "resultObject"), ("TeklifDetaylari", new { fisId = id }, "resultObject"),
            ("FaturaListesi", new { aranan = fisNo }, "resultObject"), ("FaturaDetaylari", new { fisId = id }, "resultObject"),
            ("StokFisleri", new { aranan = fisNo }, "resultObject"), ("StokFisDetaylari", new { fisId = id, projectRef = -1 }, "resultRecords"),
            ("TalepFisDetaylari", new { aranan = "", fisId = id }, "resultObject") })
            Assert.Equal(fisNo, (string?)Assert.Single((JArray)(await servis.Post(istemci, "Belge/" + yol, govde))[dizi]!)["ficheno"]);

        var teklif = await servis.Post(istemci, "Belge/TeklifveDetaylari", new { faturaId = id });
        // Each combined endpoint must return one document holding one detail line with the seeded
        // total of 100; the invoice version returns it under "data".
        Assert.Equal(100, (double)Assert.Single((JArray)Assert.Single((JArray)teklif["resultObject"]!)["detaylar"]!)["total"]!);
        var fatura = await servis.Post(istemci, "Belge/FaturaVeDetaylari", new { faturaId = id });
        Assert.Equal(100, (double)Assert.Single((JArray)Assert.Single((JArray)fatura["data"]!)["detaylar"]!)["total"]!);
    }
}
