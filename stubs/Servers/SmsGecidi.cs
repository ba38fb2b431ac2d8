// Telsam SMS geçidinin yerine geçer (stand-in). ManagementOperation.Providers SenderProvider.SendSms,
// http://websms.telsam.com.tr/xmlapi/sendsms adresine (kodda yazılı) XML gönderir:
// <SMS><authentication><username/><password/></authentication><message><originator/><text/>...</message><receivers><receiver/></receivers></SMS>.
// Bu program oraya standart http_proxy ortam değişkeniyle ulaşılır (vekil biçimli "POST http://websms.telsam.com.tr/xmlapi/sendsms"
// isteğini Kestrel yoluna göre yönlendirir). Cevap SendSms'in okuduğu biçimde: xml bildirimi ve
// <result><status>OK|ERROR</status><error_code/><error_description/></result>. Kullanıcı adı ve şifre appsettings.json'da (Sms).
// Alınan mesajlar veri klasöründe sms.jsonl dosyasına eklenir.
using System.Security;
using System.Xml;

namespace Servers;

public static class SmsGecidi
{
    public static void Ekle(WebApplication app, IConfiguration ayar, Veri veri)
    {
        app.MapPost("/xmlapi/sendsms", async (HttpRequest istek) =>
        {
            string govde = await new StreamReader(istek.Body).ReadToEndAsync();
            var xml = new XmlDocument();
            try { xml.LoadXml(govde); }
            catch (XmlException ex)
            {
                return Cevap(veri, null, "ERROR", "4", "XML okunamadı: " + ex.Message);
            }
            string? Deger(string yol) => xml.SelectSingleNode(yol)?.InnerText;
            var alicilar = xml.SelectNodes("/SMS/receivers/receiver")!.Cast<XmlNode>().Select(n => n.InnerText.Trim()).ToList();
            var mesaj = new { zaman = DateTime.Now, kullanici = Deger("/SMS/authentication/username"), baslik = Deger("/SMS/message/originator"), metin = Deger("/SMS/message/text"), alicilar };

            if (mesaj.kullanici != ayar["Sms:Kullanici"] || Deger("/SMS/authentication/password") != ayar["Sms:Sifre"])
            {
                return Cevap(veri, mesaj, "ERROR", "1", "Kullanıcı adı ya da şifre hatalı");
            }
            if (alicilar.Count == 0 || alicilar.Any(a => a.Length == 0))
            {
                return Cevap(veri, mesaj, "ERROR", "2", "Alıcı numarası boş");
            }
            if (string.IsNullOrWhiteSpace(mesaj.metin))
            {
                return Cevap(veri, mesaj, "ERROR", "3", "Mesaj metni boş");
            }
            return Cevap(veri, mesaj, "OK", "", "");
        });
    }

    static IResult Cevap(Veri veri, object? mesaj, string durum, string kod, string aciklama)
    {
        veri.Ekle("sms.jsonl", new { mesaj, durum, kod, aciklama });
        return Results.Text("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<result><status>" + durum + "</status><error_code>" + kod
            + "</error_code><error_description>" + SecurityElement.Escape(aciklama) + "</error_description></result>", "text/xml; charset=utf-8");
    }
}
