/*
 * Sends SMS messages over HTTP and builds phone verification on top of them. Both senders encode
 * the user name and password as a Basic authorization header, wait synchronously for the reply and
 * turn any exception into false. TelefonDogrulama is called twice per phone. The first call, with
 * an empty code, generates and sends a six-digit code and records it in a list shared by all
 * instances. The second call, with the user's code, checks it against that record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Text;

namespace ManagementBusiness.Business
{
    public class BllBildirim
    {
        /// <summary>
        /// The list is static so that the request call and the check call need not use the same
        /// instance. Every read and change of the list locks on it.
        /// </summary>
        private static List<EntTelefonDogrulama> telefonDogrulamaList = new List<EntTelefonDogrulama>();
        public bool SmsGonderv2(string target, string message, string username,
            string password, string originator, bool standartBilgiler = false)
        {
            try
            {
                // An 11-character number gains a leading 9, e.g. 01234567890 becomes 901234567890.
                if (target.Length == 11)
                {
                    target = "9" + target;
                }

                string authenticationToken = Convert.ToBase64String(Encoding.UTF8.GetBytes(username + ":" + password));

                using (var httpClientHandler = new HttpClientHandler())
                {
                    using (var httpClient = new HttpClient(httpClientHandler))
                    {
                        httpClient.BaseAddress = new Uri("http://sms.telsam.com.tr:9587");
                        httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", authenticationToken);
                        httpClient.DefaultRequestHeaders.Accept.Clear();
                        httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                        var smsRequest = new
                        {
                            msgId = 1,
                            type = 0,
                            cepTelefonu = "LOGAPP",
                            message = message,
                            target = target,
                            isTitle = 0,
                            gonderici = originator,
                            gruplar = (object?)null,
                            telefonlar = (object?)null,
                            sendType = 60,
                            sendDate = (object?)null,
                        };


                        using (var content = new StringContent(System.Text.Json.JsonSerializer.Serialize(smsRequest), Encoding.UTF8, "application/json"))
                        {
                            var response = httpClient.PostAsync("/sms/create", content).GetAwaiter().GetResult();
                            string? responseContent = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();

                            return response.IsSuccessStatusCode;
                        }
                    }
                }
            }
            catch
            {
                // A null target also ends here, because reading its Length throws inside the try.
                return false;
            }
        }

        public bool SmsGonder(string target,string message, string username, 
            string password, string originator, bool standartBilgiler = false)
        {
            try
            {
                if (target.Length == 11)
                {
                    // Here an 11-character number loses its first character instead, e.g.
                    // 01234567890 becomes 1234567890.
                    target = target.Substring(1);
                }

                if (standartBilgiler)
                {
                    username = "";
                    password = "";
                    originator = "";
                }

                using (var client = new HttpClient(new HttpClientHandler()))
                {
                    var apiUrl = "http://sms.telsam.com.tr:9587/direct?cmd=sendsms&kullanici={1}&sifre={2}&mesaj={0}&baslik={3}&gsm={4}&nlss=1";
                    // The placeholders are filled out of order ({0} message, {1} user name, {2}
                    // password, {3} originator, {4} target). Each value is escaped so that
                    // characters such as & or spaces cannot break the query.
                    var newUrl = string.Format(apiUrl, Uri.EscapeDataString(message), Uri.EscapeDataString(username), Uri.EscapeDataString(password), Uri.EscapeDataString(originator), Uri.EscapeDataString(target));

                    using (var request = new HttpRequestMessage(HttpMethod.Get, newUrl))
                    {
                        string? authenticationToken = Convert.ToBase64String(Encoding.UTF8.GetBytes(username + ":" + password));
                        request.Headers.Add("Authorization", "Basic " + authenticationToken);

                        HttpResponseMessage? response = client.SendAsync(request).GetAwaiter().GetResult();
                        string? responseContent = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();

                        // Only an exact 200 OK counts as sent, whereas SmsGonderv2 accepts any 2xx
                        // status.
                        return response.StatusCode == System.Net.HttpStatusCode.OK;
                    }
                }

            }
            catch
            {

                return false;
            }
        }

        /// <summary>
        /// Returns "-99" when a code was sent and "1" when the given code matches a live entry. It
        /// returns "-1" for a phone that is not exactly 10 characters long, a failed send or a
        /// rejected code.
        /// </summary>
        public string TelefonDogrulama(string telefonNo, string dogrulamaKodu)
        {
            if (telefonNo.Length == 10)
            {
                string kod = "";
                EntTelefonDogrulama model;
                // An unknown phone yields a blank model whose Zaman is DateTime.MinValue, so the
                // time check fails and the call returns "-1".
                lock (telefonDogrulamaList) // liste tüm istekler arasında ortak
                    model = telefonDogrulamaList.FirstOrDefault(a=>a.Telefon == telefonNo) ?? new EntTelefonDogrulama();

                if (dogrulamaKodu.Length > 0)
                {
                    // Kod 5 dakika ve 5 deneme geçerlidir; doğrulanınca ya da süresi/denemesi bitince silinir
                    bool gecerli = ++model.Deneme <= 5 && model.Zaman.AddMinutes(5) >= DateTime.Now;
                    // A matching code or exhausted limits drop the entry, while a wrong code
                    // within the limits keeps it with Deneme raised. E.g. the fifth check has
                    // Deneme 5 and is still judged, and the sixth fails whatever the code.
                    if (!gecerli || model.DogrulamaKodu == dogrulamaKodu)
                        lock (telefonDogrulamaList) telefonDogrulamaList.Remove(model);
                    if (gecerli && model.DogrulamaKodu == dogrulamaKodu)
                        return "1";
                    else
                        return "-1";
                }
                else
                {
                    // A new request discards the pending code, so the old code stops working and
                    // the attempt count restarts.
                    if (model.Telefon != null)
                    {
                        lock (telefonDogrulamaList) telefonDogrulamaList.Remove(model);
                    }
                    // The upper bound is exclusive, so codes run from 100000 to 999998 and always
                    // have six digits.
                    dogrulamaKodu = RandomNumberGenerator.GetInt32(100000, 999999).ToString();
                    kod = "-99";
                    // The entry is stored only after a successful send, so a failed send leaves
                    // nothing to check against.
                    if (SmsGonder(telefonNo, "Melsarel doğrulama kodunuz : " + dogrulamaKodu, "", "", "", true))
                    {
                        lock (telefonDogrulamaList)
                            telefonDogrulamaList.Add(new EntTelefonDogrulama()
                            {
                                Telefon = telefonNo,
                                DogrulamaKodu = dogrulamaKodu,
                                Zaman = DateTime.Now
                            });
                    }
                    else
                        kod = "-1"; // SMS gönderilemedi
                }

                return kod;
            }
            return "-1";
        }
    }

    /// <summary>
    /// Holds one pending code: the target phone, the code, the time it was stored and the number of
    /// checks made against it.
    /// </summary>
    class EntTelefonDogrulama
    {
        public string Telefon { get; set; }
        public string DogrulamaKodu { get; set; }
        public DateTime Zaman { get; set; }
        public int Deneme { get; set; }
    }
}
