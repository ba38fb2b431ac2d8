// Telsam santralinin (PBX) yerine geçer (stand-in). ManagementService BelgeController.Telsam (TelsamCagrilariAktar,
// TelsamAramaKaydiGetir), DV ayar satırındaki TelsamUrl'ye (burada http://127.0.0.1:5100/telsam) GET ile
// username, password, action=cdr&date1&date2 (ddMMyyyyHHmm) ya da action=record&id&type=mp3 gönderir.
// cdr: çağrılar dosyasındaki (stubs/cagrilar.json) kayıtlardan calldate'i iki tarih arasında olanlar,
// kodun okuduğu biçimde: [{ success, count, data: [ {id, uniqueid, chanid, calldate, calltype, src, dst, ringtime, waitduration, duration, record} ] }].
// record: kaydı olan çağrının süresi kadar sessiz bir MP3 (kodla üretilir). Kullanıcı adı ve şifre appsettings.json'da (Telsam).
using System.Globalization;
using System.Text.Json.Nodes;

namespace Servers;

public static class TelsamSantrali
{
    const string TarihBicimi = "dd.MM.yyyy HH:mm:ss";

    public static void Ekle(WebApplication app, IConfiguration ayar, string cagrilarDosyasi, Veri veri)
    {
        app.MapGet("/telsam", (HttpRequest istek) =>
        {
            var q = istek.Query;
            string action = q["action"].ToString();
            veri.Ekle("telsam.jsonl", new { zaman = DateTime.Now, action, date1 = q["date1"].ToString(), date2 = q["date2"].ToString(), id = q["id"].ToString() });
            if (q["username"] != ayar["Telsam:Kullanici"] || q["password"] != ayar["Telsam:Sifre"])
            {
                return Results.Text("Kullanıcı adı ya da şifre hatalı", statusCode: 401);
            }

            var cagrilar = JsonNode.Parse(File.ReadAllText(cagrilarDosyasi))!.AsArray().OfType<JsonObject>().ToList();
            if (action == "cdr")
            {
                if (!DateTime.TryParseExact(q["date1"], "ddMMyyyyHHmm", CultureInfo.InvariantCulture, DateTimeStyles.None, out var d1)
                    || !DateTime.TryParseExact(q["date2"], "ddMMyyyyHHmm", CultureInfo.InvariantCulture, DateTimeStyles.None, out var d2))
                {
                    return Results.Text("date1 ve date2 ddMMyyyyHHmm biçiminde olmalı", statusCode: 400);
                }
                // date2'nin dakikası da dahil
                var secilen = cagrilar.Where(c =>
                    DateTime.TryParseExact(Veri.Metin(c["calldate"]), TarihBicimi, CultureInfo.InvariantCulture, DateTimeStyles.None, out var t)
                    && t >= d1 && t < d2.AddMinutes(1)).Select(c => c.DeepClone()).ToArray();
                return Results.Json(new[] { new { success = true, count = secilen.Length, data = secilen } }, Veri.Secenekler);
            }
            if (action == "record")
            {
                var cagri = cagrilar.FirstOrDefault(c => Veri.Metin(c["id"]) == q["id"] || Veri.Metin(c["uniqueid"]) == q["id"]);
                string? kayit = Veri.Metin(cagri?["record"]);
                if (string.IsNullOrEmpty(kayit))
                {
                    return Results.Text($"{q["id"]} numaralı çağrının ses kaydı yok", statusCode: 404);
                }
                if (q["type"] != "mp3")
                {
                    return Results.Text("Yalnızca type=mp3 verilebilir", statusCode: 400);
                }
                return Results.File(SessizMp3(Veri.Sayi(cagri!["duration"])), "audio/mpeg", kayit);
            }
            return Results.Text("action cdr ya da record olmalı", statusCode: 400);
        });
    }

    /// <summary>
    /// Verilen süre kadar sessiz MP3: MPEG-2 Layer III, 16 kHz, 8 kbit/s, tek kanal çerçeveleri
    /// (her biri 36 bayt, 576 örnek); başlıktan sonrası sıfır, yani ses verisi yok (sessizlik).
    /// </summary>
    static byte[] SessizMp3(double saniye)
    {
        int cerceve = (int)Math.Ceiling(Math.Clamp(saniye, 1, 600) * 16000 / 576);
        var mp3 = new byte[cerceve * 36];
        for (int i = 0; i < cerceve; i++)
        {
            mp3[i * 36] = 0xFF;
            mp3[i * 36 + 1] = 0xF3;
            mp3[i * 36 + 2] = 0x18;
            mp3[i * 36 + 3] = 0xC0;
        }
        return mp3;
    }
}
