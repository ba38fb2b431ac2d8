// Logo'nun REST servisinin yerine geçer (stand-in). ManagementBusiness BllRestServis, ayarlar.json'daki restAdresi'ne
// belgelerini ManagementBusiness.Ortak.HttpPost ile gönderir: önce POST /api/v1/token (form: grant_type=password,
// username, password, firmno), sonra "Authorization: Bearer <access_token>" ile /api/v1/<belge> rotalarına JSON belge.
// Kullanıcılar appsettings.json'da (Logo:Kullanicilar). Kaydedilen belge, INTERNAL_REFERENCE (artan numara) ve
// satırlardan hesaplanan tutarlarla geri döner (201); aldıkları veri klasöründe logo/<rota>.jsonl dosyalarına eklenir.
using System.Collections.Concurrent;
using System.Security.Cryptography;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Servers;

public static class LogoRest
{
    static readonly string[] Belgeler = ["salesOrders", "purchaseOrders", "salesDispatches", "purchaseDispatches", "salesInvoices", "purchaseInvoices", "safeDepositSlips", "arpSlips", "chequeAndPnoteRolls"];

    /// <summary>Satırlarında malzeme, miktar ve fiyat olan, cari hesaba kesilen belgeler</summary>
    static readonly string[] MalzemeBelgeleri = ["salesOrders", "purchaseOrders", "salesDispatches", "purchaseDispatches", "salesInvoices", "purchaseInvoices"];

    public static void Ekle(WebApplication app, IConfiguration ayar, Veri veri)
    {
        var jetonlar = new ConcurrentDictionary<string, (string kullanici, int firma, DateTime bitis)>();

        app.MapPost("/api/v1/token", async (HttpRequest istek) =>
        {
            if (!istek.HasFormContentType)
            {
                return Hata("invalid_request", "İstek form (application/x-www-form-urlencoded) olmalı");
            }
            var form = await istek.ReadFormAsync();
            if (form["grant_type"] != "password")
            {
                return Hata("unsupported_grant_type", "grant_type password olmalı");
            }
            var kullanici = ayar.GetSection("Logo:Kullanicilar").GetChildren()
                .FirstOrDefault(k => k["Kullanici"] == form["username"] && k["Sifre"] == form["password"]);
            if (kullanici == null)
            {
                return Hata("invalid_grant", "Kullanıcı adı ya da şifre hatalı");
            }
            if (!int.TryParse(form["firmno"], out int firma) || !(kullanici.GetSection("Firmalar").Get<int[]>() ?? []).Contains(firma))
            {
                return Hata("invalid_grant", $"Kullanıcının {form["firmno"]} numaralı firmaya yetkisi yok");
            }
            int sure = ayar.GetValue("Logo:TokenSuresi", 1200);
            string jeton = Convert.ToBase64String(RandomNumberGenerator.GetBytes(48));
            jetonlar[jeton] = (form["username"]!, firma, DateTime.Now.AddSeconds(sure));
            return Results.Json(new { access_token = jeton, token_type = "bearer", expires_in = sure });
        });

        var v1 = app.MapGroup("/api/v1").AddEndpointFilter(async (baglam, sonraki) =>
        {
            string yetki = baglam.HttpContext.Request.Headers.Authorization.ToString();
            if (!yetki.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase)
                || !jetonlar.TryGetValue(yetki[7..].Trim(), out var j) || j.bitis < DateTime.Now)
            {
                return Ret("Authorization has been denied for this request.", 401);
            }
            baglam.HttpContext.Items["kullanici"] = j.kullanici;
            baglam.HttpContext.Items["firma"] = j.firma;
            return await sonraki(baglam);
        });

        foreach (var rota in Belgeler)
        {
            v1.MapPost(rota, async (HttpContext baglam) =>
            {
                var belge = await Oku(baglam.Request);
                if (belge == null)
                {
                    return Ret("Gönderilen belge okunamadı (JSON nesnesi değil)");
                }
                string? numara = Veri.Metin(Veri.Alan(belge, "NUMBER"));
                if (MalzemeBelgeleri.Contains(rota) && Veri.Sayi(Veri.Alan(belge, "CLIENTREF")) <= 0 && string.IsNullOrEmpty(Veri.Metin(Veri.Alan(belge, "ARP_CODE"))))
                {
                    return Ret("Cari hesap belirtilmemiş (CLIENTREF / ARP_CODE)");
                }

                lock (veri.Kilit)
                {
                    var onceki = veri.Oku($"logo/{rota}.jsonl");
                    if (!string.IsNullOrEmpty(numara) && numara != "~" && onceki.Any(k => Veri.Metin(Veri.Alan(k["belge"], "NUMBER")) == numara))
                    {
                        return Ret($"{numara} numaralı fiş daha önce kaydedilmiş");
                    }
                    if (MalzemeBelgeleri.Contains(rota))
                    {
                        Hesapla(belge);
                    }
                    belge["INTERNAL_REFERENCE"] = onceki.Count + 1;
                    veri.Ekle($"logo/{rota}.jsonl", new { zaman = DateTime.Now, kullanici = baglam.Items["kullanici"], firma = baglam.Items["firma"], belge });
                }
                return Results.Text(belge.ToJsonString(Veri.Secenekler), "application/json", statusCode: 201);
            });
        }

        // Siparişi kaydetmeden satırlarından tutarlarını hesaplar
        v1.MapPost("salesOrders/ReCalculate", async (HttpContext baglam) =>
        {
            var belge = await Oku(baglam.Request);
            if (belge == null)
            {
                return Ret("Gönderilen belge okunamadı (JSON nesnesi değil)");
            }
            Hesapla(belge);
            veri.Ekle("logo/salesOrders_ReCalculate.jsonl", new { zaman = DateTime.Now, kullanici = baglam.Items["kullanici"], belge });
            return Results.Text(belge.ToJsonString(Veri.Secenekler), "application/json");
        });

        // Cari hesap fişinin satırlarına muhasebe hesap kodlarını (Logo:MuhasebeKodlari) doldurur
        v1.MapPost("arpSlips/FillAccCodes", async (HttpContext baglam) =>
        {
            var belge = await Oku(baglam.Request);
            if (belge == null)
            {
                return Ret("Gönderilen belge okunamadı (JSON nesnesi değil)");
            }
            foreach (var satir in Satirlar(belge))
            {
                if (string.IsNullOrEmpty(Veri.Metin(Veri.Alan(satir, "ACCOUNT_CODE"))))
                {
                    satir["ACCOUNT_CODE"] = ayar["Logo:MuhasebeKodlari:Cari"];
                }
                if (!string.IsNullOrEmpty(Veri.Metin(Veri.Alan(satir, "BANKACC_CODE"))) && string.IsNullOrEmpty(Veri.Metin(Veri.Alan(satir, "BANK_ACCOUNT_CODE"))))
                {
                    satir["BANK_ACCOUNT_CODE"] = ayar["Logo:MuhasebeKodlari:Banka"];
                }
            }
            veri.Ekle("logo/arpSlips_FillAccCodes.jsonl", new { zaman = DateTime.Now, kullanici = baglam.Items["kullanici"], belge });
            return Results.Text(belge.ToJsonString(Veri.Secenekler), "application/json");
        });
    }

    /// <summary>Logo'nun (ASP.NET Web API) hata cevabı: { "Message": ... }</summary>
    static IResult Ret(string mesaj, int kod = 400) => Results.Json(new { Message = mesaj }, Veri.Secenekler, statusCode: kod);

    /// <summary>Jeton alma hatası (OAuth): { "error", "error_description" }</summary>
    static IResult Hata(string hata, string aciklama) => Results.Json(new { error = hata, error_description = aciklama }, statusCode: 400);

    static async Task<JsonObject?> Oku(HttpRequest istek)
    {
        try { return await JsonNode.ParseAsync(istek.Body) as JsonObject; }
        catch (JsonException) { return null; }
    }

    static IEnumerable<JsonObject> Satirlar(JsonObject belge) =>
        (Veri.Alan(Veri.Alan(belge, "TRANSACTIONS"), "items") as JsonArray)?.OfType<JsonObject>() ?? [];

    /// <summary>
    /// Logo'nun yaptığı gibi tutarları satırlardan hesaplar: malzeme/hizmet satırının tutarı miktar x fiyat; hemen altındaki
    /// indirim satırları (TYPE 2, DISCOUNT_RATE) o satırın kalan tutarına sırayla uygulanır; KDV indirimli tutar üzerinden
    /// (VAT_INCLUDED 1 ise fiyatın içinden). Belgeye TOTAL_GROSS, TOTAL_DISCOUNTS, TOTAL_VAT, TOTAL_NET yazılır.
    /// </summary>
    static void Hesapla(JsonObject belge)
    {
        double brut = 0, indirim = 0, kdv = 0, net = 0;
        var satirlar = Satirlar(belge).ToList();
        var kalanlar = new Dictionary<JsonObject, double>();
        JsonObject? son = null;
        foreach (var satir in satirlar)
        {
            double tur = Veri.Sayi(Veri.Alan(satir, "TYPE"));
            if (tur == 2)
            {
                double tutar = son == null ? 0 : Math.Round(kalanlar[son] * Veri.Sayi(Veri.Alan(satir, "DISCOUNT_RATE")) / 100, 2);
                satir["TOTAL"] = tutar;
                if (son != null)
                {
                    kalanlar[son] -= tutar;
                }
                indirim += tutar;
                continue;
            }
            double satirTutari = Math.Round(Veri.Sayi(Veri.Alan(satir, "QUANTITY")) * Veri.Sayi(Veri.Alan(satir, "PRICE")), 2);
            satir["TOTAL"] = satirTutari;
            brut += satirTutari;
            // Promosyon satırı (TYPE 1) bedelsizdir
            kalanlar[satir] = tur == 1 ? 0 : satirTutari;
            if (tur == 1)
            {
                indirim += satirTutari;
            }
            son = satir;
        }
        foreach (var (satir, kalan) in kalanlar)
        {
            double oran = Veri.Sayi(Veri.Alan(satir, "VAT_RATE"));
            bool kdvDahil = Veri.Sayi(Veri.Alan(satir, "VAT_INCLUDED")) == 1;
            double matrah = Math.Round(kdvDahil ? kalan / (1 + oran / 100) : kalan, 2);
            double satirKdv = Math.Round(kdvDahil ? kalan - matrah : matrah * oran / 100, 2);
            satir["VAT_BASE"] = matrah;
            satir["VAT_AMOUNT"] = satirKdv;
            satir["TOTAL_NET"] = matrah + satirKdv;
            kdv += satirKdv;
            net += matrah + satirKdv;
        }
        belge["TOTAL_GROSS"] = Math.Round(brut, 2);
        belge["TOTAL_DISCOUNTS"] = Math.Round(indirim, 2);
        belge["TOTAL_VAT"] = Math.Round(kdv, 2);
        belge["TOTAL_NET"] = Math.Round(net, 2);
    }
}
