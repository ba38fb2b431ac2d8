/*
 * Two POST endpoints call a remote phone-system service whose base URL and credentials are read
 * from the first settings row's AyarlarJson. TelsamCagrilariAktar requests call records for a date
 * range and parses each call's date text with TryParseTelsamDate. It then passes every call to
 * BllCagrilar.CagriEkle as a DvCagrilar. TelsamAramaKaydiGetir fetches one call's recording by id
 * and returns its bytes as a file, rejecting text or JSON replies. Settings are reloaded on each
 * request, and the endpoints share no state.
 */
using ManagementBusiness.Business;
using ManagementBusiness.Business.Views;
using ManagementDataAccess.Models;
using ManagementService.Controllers.Base;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using NReco.PdfGenerator;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Globalization;

namespace ManagementService.Controllers
{
    public partial class BelgeController : TBaseController
    {
  
        /// <summary>
        /// The body must carry tarih1 and tarih2. The dynamic casts are resolved at runtime, so a
        /// value that cannot be converted to DateTime throws instead of producing a BadRequest.
        /// </summary>
        [HttpPost("TelsamCagrilariAktar")]
        public async Task<IActionResult> TelsamCagrilariAktar([FromBody] dynamic filtre)
        {
            // Tarihleri al
            DateTime tarih1 = (DateTime)filtre.tarih1;
            DateTime tarih2 = (DateTime)filtre.tarih2;
            // Ayarlardan bilgileri al
            var settings = new BllDvSettings().Listele("").FirstOrDefault();
            if (settings == null)
                return BadRequest("Ayarlar bulunamadı");

            dynamic ayarlar = JsonConvert.DeserializeObject<dynamic>(settings.AyarlarJson);
            string telsamUrl = ayarlar.TelsamUrl;
            string username = ayarlar.TelsamKullaniciAdi;
            string password = ayarlar.TelsamSifre;

            // Tarihleri formatla
            string d1 = tarih1.ToString("ddMMyyyyHHmm", CultureInfo.InvariantCulture);
            string d2 = tarih2.ToString("ddMMyyyyHHmm", CultureInfo.InvariantCulture);
            // action=cdr asks for call records; the recording endpoint below uses action=record on
            // the same base URL.
            string url = $"{telsamUrl}?username={username}&password={password}&action=cdr&date1={d1}&date2={d2}";

            using (var client = new HttpClient())
            {
                var response = await client.GetAsync(url);
                if (!response.IsSuccessStatusCode)
                    return BadRequest("Telsam isteği başarısız: " + response.StatusCode);

                var jsonString = await response.Content.ReadAsStringAsync();
                // Without this, Json.NET could turn date-looking strings into DateTime values and
                // re-format them. Calldate must reach TryParseTelsamDate as the service's own
                // text.
                var jsonSettings = new JsonSerializerSettings
                {
                    DateParseHandling = DateParseHandling.None // tarih dönüşümünü engelle
                };

                // The reply is expected to be an array of wrappers, each holding a Data list of
                // calls. A literal null reply becomes an empty list, so nothing is saved but the
                // endpoint still returns Ok.
                var result = JsonConvert.DeserializeObject<List<TelsamResponse>>(jsonString, jsonSettings)
                             ?? new List<TelsamResponse>();
                var blCagrilar = new BllCagrilar();
                foreach (var resp in result)
                {
                    // Null wrappers and wrappers without Data are skipped silently.
                    if (resp?.Data != null)
                    {
                        foreach (var call in resp.Data)
                        {
                            // Calldate metninden DateTime oluştur
                            DateTime? tarih = TryParseTelsamDate(call.Calldate);

                            // An unparseable or empty date does not drop the call. It is stored
                            // with DateTime.MinValue and Unspecified kind instead.
                            if (!tarih.HasValue)
                            {
                                // Eğer tarih bulunamazsa varsayılan değer
                                tarih = DateTime.SpecifyKind(DateTime.MinValue, DateTimeKind.Unspecified);
                            }

                            // Fields the service does not supply get fixed values: -1 for
                            // MusteriId and KisiId, empty TalepDetay and TalepSonuc, and Durum 0.
                            var item = new DvCagrilar
                            {
                                Logicalref = call.Id,
                                Tarih = tarih.Value,
                                AramaTip = call.Calltype,
                                Arayan = call.Src,
                                Cevaplayan = call.Dst,
                                CalmaSuresi = call.Ringtime,
                                BeklemeSuresi = call.Waitduration,
                                KonusmaSuresi = call.Duration,
                                KayitDurum = call.Record,
                                MusteriId = -1,
                                TalepDetay = "",
                                TalepSonuc = "",
                                KisiId = -1,
                                Durum = 0,
                            };
                            // Calls are added one by one with no try/catch. An exception here ends
                            // the request after the earlier calls have already been passed to
                            // CagriEkle.
                            blCagrilar.CagriEkle(item);
                        }
                    }
                }

                return Ok(new Tuple<bool, string>(true, "Çağrılar kaydedildi"));
            }
        }
        /// <summary>
        /// Returns null for blank or unparseable input. Otherwise it normalizes the text, tries the
        /// exact formats, then falls back to a general tr-TR parse. Whitespace runs collapse to one
        /// space. A digit directly after the four-digit year gets a space inserted at index 10, and
        /// spaces around colons are removed, so "HH : mm" becomes "HH:mm".
        /// </summary>
        private static DateTime? TryParseTelsamDate(string input)
        {
            if (string.IsNullOrWhiteSpace(input)) return null;

            // Normalize + çoklu boşlukları sadeleştir
            var v = Regex.Replace(input.Trim(), @"\s+", " ");

            // "dd.MM.yyyyHH:mm:ss" -> aradaki boşluğu ekle
            if (Regex.IsMatch(v, @"^\d{2}\.\d{2}\.\d{4}\d"))
                v = v.Insert(10, " ");

            // "HH:mm :ss" / "HH: mm" gibi boşluklar varsa
            v = Regex.Replace(v, @"\s*:\s*", ":");

            // AssumeLocal gives a parsed value Local kind when the text has no offset.
            var tr = new CultureInfo("tr-TR");
            string[] formats =
            {
                "dd.MM.yyyy HH:mm:ss",
                "d.M.yyyy HH:mm:ss",
                "dd.M.yyyy HH:mm:ss",
                "d.MM.yyyy HH:mm:ss",
                "dd.MM.yyyy H:mm:ss",
                "d.M.yyyy H:mm:ss",
                "dd.MM.yyyy HH:mm",
                "d.M.yyyy HH:mm"
            };

            // Önce exact format dene; yoksa esnek parse ile yakala
            if (DateTime.TryParseExact(v, formats, tr,
                DateTimeStyles.AllowLeadingWhite | DateTimeStyles.AllowTrailingWhite | DateTimeStyles.AllowInnerWhite | DateTimeStyles.AssumeLocal,
                out var dt))
            {
                return dt;
            }

            // The fallback catches layouts outside the list that tr-TR parsing still accepts.
            if (DateTime.TryParse(v, tr,
                DateTimeStyles.AllowLeadingWhite | DateTimeStyles.AllowTrailingWhite | DateTimeStyles.AllowInnerWhite | DateTimeStyles.AssumeLocal,
                out dt))
            {
                return dt;
            }

            return null;
        }
        [HttpPost("TelsamAramaKaydiGetir")]
        public async Task<IActionResult> TelsamAramaKaydiGetir([FromBody] dynamic filtre)
        {
            // A null id is sent as an empty id, and the default file name then becomes
            // "call_.mp3".
            string cagriId = (string)filtre.cagriId;

            var settings = new BllDvSettings().Listele("").FirstOrDefault();
            if (settings == null) return BadRequest("Ayarlar bulunamadı");

            dynamic ayarlar = JsonConvert.DeserializeObject<dynamic>(settings.AyarlarJson);
            string telsamUrl = ayarlar.TelsamUrl;
            string username = ayarlar.TelsamKullaniciAdi;
            string password = ayarlar.TelsamSifre;

            // DOĞRU TELSAM ENDPOINT
            string url = $"{telsamUrl}?username={username}&password={password}&action=record&id={Uri.EscapeDataString(cagriId ?? string.Empty)}&type=mp3";

            using var client = new HttpClient
            {
                Timeout = TimeSpan.FromSeconds(60)
            };

            // Reading only the headers first lets the status and content type be checked before
            // the body is loaded.
            var response = await client.GetAsync(url, HttpCompletionOption.ResponseHeadersRead);

            if (!response.IsSuccessStatusCode)
                return BadRequest($"Telsam isteği başarısız: {(int)response.StatusCode} {response.ReasonPhrase}");

            // The media type is lowercased for the checks below and is empty when the header is
            // absent.
            var contentType = response.Content.Headers.ContentType?.MediaType?.ToLower() ?? "";

            // Eğer Telsam JSON / TEXT döndürürse, hata ver
            if (contentType.Contains("application/json") || contentType.Contains("text/plain"))
            {
                // The service's text is relayed in the BadRequest so the caller sees its message.
                var msg = await response.Content.ReadAsStringAsync();
                return BadRequest("Telsam beklenen MP3 yerine metin/JSON döndü: " + msg);
            }

            // Binary MP3 dosya al
            var fileBytes = await response.Content.ReadAsByteArrayAsync();

            // Telsamın kendi content-type'ını kullan
            string mime = string.IsNullOrWhiteSpace(contentType)
                ? "audio/mpeg"
                : response.Content.Headers.ContentType.ToString();

            // Telsamın dosya adını al (varsa)
            string fileName = "call_" + cagriId + ".mp3";

            // A file name from the service's Content-Disposition replaces the default, with
            // surrounding quotes trimmed.
            var contentDisposition = response.Content.Headers.ContentDisposition;
            if (contentDisposition != null)
            {
                var fname = contentDisposition.FileName?.Trim('"');
                if (!string.IsNullOrWhiteSpace(fname))
                    fileName = fname;
            }

            // The whole recording is held in memory and sent with the chosen MIME type and
            // download name. When no content type came back, the MIME type is audio/mpeg;
            // otherwise it is the full header value, including any parameters.
            return File(fileBytes, mime, fileName);
        }


 

    }
}
