/*
 * Reads a flat JSON settings file into a dictionary and builds a MailClass from four of its keys,
 * filling defaults for keys that are missing.
 */
using ManagementDataAccess.Entities;
using Newtonsoft.Json;

namespace ManagementDataAccess
{
    public class Ortak
    {
        public Dictionary<string,string> ayarlar()
        {
            // The path is relative to the process's current directory, and the file is read again
            // on every call. A missing file throws.
            var jsonString = File.ReadAllText("ayarlar.json");
            // A file holding the JSON literal null yields an empty dictionary instead of null.
            return JsonConvert.DeserializeObject<Dictionary<string, string>>(jsonString) ?? new Dictionary<string, string>();
        }
        public MailClass? GetMailAyarlar() 
        {
            Dictionary<string, string> settings = this.ayarlar();
            MailClass mailKonfigurasyon = new MailClass();
            // Keys match case-sensitively. If only mailSmtpAdresi is present, the user and
            // password become "" and the port "587", so a filled object is returned rather than
            // null.
            mailKonfigurasyon.MailSmtpAdresi = settings.ContainsKey("mailSmtpAdresi")
                                                       ? settings["mailSmtpAdresi"]
                                                       : "";
            mailKonfigurasyon.MailSmtpKullaniciAdi = settings.ContainsKey("mailKullaniciAdi")
                                                    ? settings["mailKullaniciAdi"]
                                                    : "";
            mailKonfigurasyon.MailSmtpSifre = settings.ContainsKey("mailSifre")
                                                    ? settings["mailSifre"]
                                                    : "";
            mailKonfigurasyon.MailSmtpPortu = settings.ContainsKey("mailSmtpPort")
                                                   ? settings["mailSmtpPort"]
                                                   : "587";
            return mailKonfigurasyon;
        }
    }
}
