/*
 * Console sample that takes a phone number, a mail address and a settings path from the arguments,
 * with defaults for any that are missing. It loads AppSettings from that JSON file, sends one SMS
 * and one HTML mail through SenderProvider with the matching settings sections, and prints both
 * results.
 */
using ManagementDataAccess.OtherModels;
using ManagementOperation.Providers;
using Newtonsoft.Json;

// Kullanım: SenderOrnek [telefon] [mail] [ayar dosyası]
string telefon = args.Length > 0 ? args[0] : "05321234567";
string mail = args.Length > 1 ? args[1] : "musteri@ornek.test";
string dosya = args.Length > 2 ? args[2] : Path.Combine(AppContext.BaseDirectory, "ornek.json");
AppSettings ayarlar = JsonConvert.DeserializeObject<AppSettings>(File.ReadAllText(dosya));

SenderResult sms = SenderProvider.SendSms(telefon, "Siparişiniz hazırlandı.", ayarlar.SMSInformation);
Console.WriteLine($"SMS: StatusCode={sms.StatusCode} ErrorCode={sms.ErrorCode} ErrorMessage={sms.ErrorMessage}");

bool gonderildi = SenderProvider.SendMail(mail, "Sipariş bilgisi", "<p>Siparişiniz hazırlandı.</p>", ayarlar.MailInformation);
Console.WriteLine($"Mail: {(gonderildi ? "gönderildi" : "gönderilemedi")}");
