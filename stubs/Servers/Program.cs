// Bu makinede olmayan dış sunucuların yerine geçen program (stand-in). Her parça kendi dosyasında:
// GirisServisi (giriş sunucusu), LogoRest (Logo REST servisi), TelsamSantrali (Telsam santrali),
// SmsGecidi (Telsam SMS geçidi, http_proxy ile), SmtpSunucusu (SMTP sunucusu).
// Ayarlar: appsettings.json, komut satırı (--urls, --veri, --kullanicilar, --cagrilar, --Smtp:Port ...) ya da ortam değişkenleri.
// Aldıkları veri klasörüne yazılır (varsayılan stubs/.veri); hazır olunca veri klasörüne hazir.json yazılır.
using System.Reflection;
using System.Text.Json;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Servers;

var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
var ayar = builder.Configuration;
string stubs = Assembly.GetExecutingAssembly().GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == "StubsKlasoru").Value!;
string Yol(string anahtar, string varsayilan) => Path.GetFullPath(ayar[anahtar] ?? Path.Combine(stubs, varsayilan));

var veri = new Veri(Yol("veri", ".veri"));
File.Delete(Path.Combine(veri.Klasor, "hazir.json"));
var app = builder.Build();

GirisServisi.Ekle(app, Yol("kullanicilar", "kullanicilar.json"), veri);
LogoRest.Ekle(app, ayar, veri);
TelsamSantrali.Ekle(app, ayar, Yol("cagrilar", "cagrilar.json"), veri);
SmsGecidi.Ekle(app, ayar, veri);
var smtp = new SmtpSunucusu(ayar, veri);
smtp.Baslat(app.Lifetime.ApplicationStopping);

app.Lifetime.ApplicationStarted.Register(() =>
{
    var adresler = app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>()!.Addresses;
    var hazir = new { http = adresler.First(), smtpPort = smtp.Port, smtpSertifika = smtp.SertifikaDosyasi };
    File.WriteAllText(Path.Combine(veri.Klasor, "hazir.json"), JsonSerializer.Serialize(hazir));
    Console.WriteLine($"Stand-in'ler hazır: {hazir.http}, SMTP 127.0.0.1:{hazir.smtpPort}, sertifika {hazir.smtpSertifika}, veri {veri.Klasor}");
});

app.Run();
