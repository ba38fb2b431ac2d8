// Giriş sunucusunun yerine geçer (stand-in). ManagementCore BasicAuthenticationProvider.Authenticate, authAdresi'ne
// (POST /api/NoAuth/Authenticate) {mail, password} gönderir; resultCode ve resultObject'i okur, resultObject'ten JwtToken'ı
// ve resultObject["kullanici"]'yı (kullanıcının DvKullanici kaydı) alır. Kullanıcılar dosyası: stubs/kullanicilar.json
// (DvKullanici alanları; Email ve Sifre ile giriş). Hatalı giriş: resultCode 2 (UnauthorizedRequest), resultObject null.
using System.Security.Cryptography;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Servers;

public static class GirisServisi
{
    public static void Ekle(WebApplication app, string kullanicilarDosyasi, Veri veri)
    {
        app.MapPost("/api/NoAuth/Authenticate", async (HttpRequest istek) =>
        {
            JsonNode? govde;
            try { govde = await JsonNode.ParseAsync(istek.Body); }
            catch (JsonException) { govde = null; }
            string? mail = Veri.Metin(Veri.Alan(govde, "mail"));
            string? sifre = Veri.Metin(Veri.Alan(govde, "password"));
            if (string.IsNullOrEmpty(mail) || sifre == null)
            {
                return Results.Json(new { resultCode = 1, resultMessage = "mail ve password gerekli", resultObject = (object?)null }, statusCode: 400);
            }

            var kullanici = JsonNode.Parse(File.ReadAllText(kullanicilarDosyasi))!.AsArray()
                .OfType<JsonObject>()
                .FirstOrDefault(k => string.Equals(Veri.Metin(k["Email"]), mail, StringComparison.OrdinalIgnoreCase) && Veri.Metin(k["Sifre"]) == sifre);
            veri.Ekle("giris.jsonl", new { zaman = DateTime.Now, mail, basarili = kullanici != null });
            if (kullanici == null)
            {
                return Results.Json(new { resultCode = 2, resultMessage = "Mail adresi ya da şifre hatalı", resultObject = (object?)null });
            }

            var kayit = (JsonObject)kullanici.DeepClone();
            kayit.Remove("Sifre");
            string jwtToken = Convert.ToBase64String(RandomNumberGenerator.GetBytes(32));
            return Results.Json(new { resultCode = 0, resultMessage = "", resultObject = new { jwtToken, kullanici = kayit } }, Veri.Secenekler);
        });
    }
}
