using System.Net;
using ManagementDataAccess.OtherModels;
using ManagementOperation.Providers;
using Newtonsoft.Json.Linq;
using Xunit;

namespace ManagementService.Tests;

// SenderProvider (005) stand-in SMS geçidi (http_proxy yerine HttpClient.DefaultProxy) ve SMTP stand-in'i ile
[Collection("Servis")]
public class SenderProviderTests(ServisFixture servis)
{
    /// <summary>
    /// DefaultProxy is process-wide, so it is put back in finally to keep later HTTP calls in the
    /// test run from going through this proxy.
    /// </summary>
    private static SenderResult SmsGonder(string vekil, string sifre, string mesaj = "Deneme")
    {
        var onceki = HttpClient.DefaultProxy;
        HttpClient.DefaultProxy = new WebProxy(vekil);
        try
        {
            return SenderProvider.SendSms("+905321234567", mesaj, new SMSSettings { Username = "smskullanici", Password = sifre, Originator = "ORNEK" });
        }
        finally
        {
            HttpClient.DefaultProxy = onceki;
        }
    }

    [Fact]
    public void SmsGecidinCevabinaGoreSonucVerir()
    {
        // StatusCode 0 is the result for a message the gateway accepted.
        Assert.Equal(0, SmsGonder(servis.SunucuAdresi, "sms123").StatusCode);
        // XML'e özel karakterler metinde aynen kalır
        Assert.Equal(0, SmsGonder(servis.SunucuAdresi, "sms123", "Fiyat < 100 & KDV dahil").StatusCode);
        // The gateway's sms.jsonl log must hold the text with "<" and "&" unchanged.
        Assert.Contains(File.ReadAllLines(Path.Combine(servis.VeriKlasoru, "sms.jsonl")), s => (string?)JObject.Parse(s)["mesaj"]?["metin"] == "Fiyat < 100 & KDV dahil");

        var red = SmsGonder(servis.SunucuAdresi, "yanlis");
        // A rejected password gives StatusCode 2, with the gateway's error code "1" and a
        // non-empty message.
        Assert.Equal(2, red.StatusCode);
        Assert.Equal("1", red.ErrorCode);
        Assert.False(string.IsNullOrEmpty(red.ErrorMessage));

        // An unreachable proxy address gives StatusCode 1 instead of an exception.
        Assert.Equal(1, SmsGonder("http://127.0.0.1:1", "sms123").StatusCode);
    }

    [Fact]
    public void MailSmtpStandInineUlasirVeyaFalseDoner()
    {
        var ayar = new MailSettings { Username = "servis@ornek.test", Password = "posta123", Smtp = "127.0.0.1", Port = servis.SmtpPortu };
        string konu = "Sender " + Guid.NewGuid().ToString("N")[..6];
        // The fifth argument adds a second recipient, so both addresses must appear in kime.
        Assert.True(SenderProvider.SendMail("musteri@ornek.test", konu, "<p>Merhaba</p>", ayar, "muhasebe@ornek.test"));
        var posta = File.ReadAllLines(Path.Combine(servis.VeriKlasoru, "posta.jsonl")).Select(JObject.Parse).Single(p => (string?)p["konu"] == konu);
        // The recipients are sorted before comparing because their order in the log is not fixed.
        Assert.Equal(new[] { "muhasebe@ornek.test", "musteri@ornek.test" }, posta["kime"]!.Select(k => (string)k!).OrderBy(k => k));
        Assert.True((bool)posta["tls"]!); // sunucu adı "smtp" ile başlamasa da STARTTLS

        ayar.Password = "yanlis";
        // With a wrong SMTP password, SendMail returns false rather than throwing.
        Assert.False(SenderProvider.SendMail("musteri@ornek.test", konu, "<p>Merhaba</p>", ayar));
    }
}
