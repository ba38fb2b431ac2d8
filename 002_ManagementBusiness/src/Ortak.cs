/*
 * Gathers helpers shared across the business layer. It builds a signed-in user's permission object
 * from the permission group named in the user's fields, and packs a time of day into one integer
 * for the REST service's time fields. It also posts JSON to that service after fetching a bearer
 * token with a password grant. Yetkiler reads the group through BllYetkiGrup, and HttpPost reads
 * address and credentials from the data-access settings on every call.
 */
using ManagementBusiness.Business;
using ManagementDataAccess.Entities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.Http.Headers;
using System.Text;

namespace ManagementBusiness
{
    public class Ortak
    {
        /// <summary>
        /// Oturum açan kullanıcının yetkileri: token'daki kullanıcı kaydının yetki grubunun YetkiJson'u.
        /// Yetki grubu atanmamış (ya da grubunda yetki tanımı olmayan) kullanıcı kısıtlanmaz: tam yetki alır.
        /// </summary>
        public EntKullaniciYetki Yetkiler(Dictionary<string, object> kullanici)
        {
            // Copies the fields with a case-insensitive comparer, so "YetkiGrupId" matches under
            // any casing; source keys that differ only in case make this constructor throw.
            var alanlar = new Dictionary<string, object>(kullanici, StringComparer.OrdinalIgnoreCase);
            var yetki = new EntKullaniciYetki();
            // Each early return gives this default, with customer listing switched on; an object
            // read from the group's JSON does not get this line applied.
            yetki.cariYetkileri.CariListeleyebilsin = true;
            // The value is read through its string form, so a boxed 3 and the text "3" both give
            // 3; a missing key, null, non-numeric text, 0 or a negative id returns the default.
            if (!alanlar.TryGetValue("YetkiGrupId", out var grupId) || !int.TryParse(grupId?.ToString(), out int yetkiGrupId) || yetkiGrupId < 1)
                return yetki;

            var yetkiGrup = new BllYetkiGrup().GetSingle(a => a.Id == yetkiGrupId);
            if (string.IsNullOrEmpty(yetkiGrup?.YetkiJson))
                return yetki;

            // A stored JSON text of null deserializes to null and falls back to the default;
            // malformed JSON throws to the caller.
            return JsonConvert.DeserializeObject<EntKullaniciYetki>(yetkiGrup.YetkiJson) ?? yetki;
        }

        /// <summary>
        /// Logo'nun saat alanı (FTIME, TIME_...) biçimi
        /// </summary>
        public static int ZamanGetir(DateTime tarih)
        {
            // Hour fills the top byte, minute the next, second the one below, and the low byte
            // stays zero, so milliseconds are dropped: 14:30:15 gives 14×16777216 + 30×65536 +
            // 15×256 = 236850944.
            return tarih.Hour * 65536 * 256 + tarih.Minute * 65536 + tarih.Second * 256;
        }

        /// <summary>
        /// Logo REST servisine json gönderir: önce ayarlar.json'daki REST kullanıcısı ile token alır.
        /// </summary>
        public static RestSonuc HttpPost(string url, string json)
        {
            var sonuc = new RestSonuc();
            try
            {
                var ayarlar = new ManagementDataAccess.Ortak().ayarlar();
                using var client = new HttpClient();

                // int.Parse sends the firm number in plain form, so "001" goes out as "1";
                // non-numeric text throws and lands in the catch below.
                var tokenIstegi = new FormUrlEncodedContent(new Dictionary<string, string>
                {
                    ["grant_type"] = "password",
                    ["username"] = ayarlar["restKullaniciAdi"],
                    ["firmno"] = int.Parse(ayarlar["firmaNo"]).ToString(),
                    ["password"] = ayarlar["restSifre"],
                });
                var tokenCevabi = client.PostAsync(ayarlar["restAdresi"] + "/api/v1/token", tokenIstegi).Result;
                var tokenGovdesi = tokenCevabi.Content.ReadAsStringAsync().Result;
                // On token failure the token response body becomes the message and Sonuc stays as
                // RestSonuc initialises it.
                if (!tokenCevabi.IsSuccessStatusCode)
                {
                    sonuc.SonucMesaji = tokenGovdesi;
                    return sonuc;
                }

                // A body that is not JSON throws here; a body without access_token leaves the
                // token null and the data request is still sent.
                var token = JObject.Parse(tokenGovdesi)["access_token"]?.ToString();
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);

                var cevap = client.PostAsync(url, new StringContent(json, Encoding.UTF8, "application/json")).Result;
                sonuc.SonucMesaji = cevap.Content.ReadAsStringAsync().Result;
                // Sonuc is 1 only for a success status code; the response body is the message
                // either way.
                sonuc.Sonuc = cevap.IsSuccessStatusCode ? 1 : 0;
            }
            catch (Exception ex)
            {
                sonuc.Sonuc = 0;
                sonuc.SonucMesaji = ex.Message;
            }
            return sonuc;
        }
    }
}
