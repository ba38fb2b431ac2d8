// Ortak test düzeni: servis (WebApplicationFactory<Program>) taze bir stand-in veritabanı (StandInVeritabani) ve
// stand-in sunucularla (stubs/Servers, ayrı süreç; giriş stubs/kullanicilar.json ile) çalışır; ayarlar.json'daki
// authAdresi bu sunucuya bakar. Çalışma klasörü süreç genelinde olduğundan servisi çağıran testler [Collection("Servis")] kullanır.
using System.Diagnostics;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using ManagementDataAccess.Models;
using Microsoft.AspNetCore.Mvc.Testing;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace ManagementService.Tests;

/// <summary>
/// xUnit creates one ServisFixture for every test class marked [Collection("Servis")].
/// InitializeAsync runs once before the first of those tests and DisposeAsync once after the last.
/// </summary>
[CollectionDefinition("Servis")]
public class ServisKoleksiyonu : ICollectionFixture<ServisFixture> { }

/// <summary>
/// Sets up the shared environment in order: it picks free ports, writes settings and a fresh
/// database through StandInVeritabani.Olustur, starts the server process and waits for it, then
/// seeds two permission groups. Tests then log in with GirisYap and call endpoints through Post or
/// Get, which both unwrap the reply with Oku.
/// </summary>
public class ServisFixture : IAsyncLifetime
{
    public const string YoneticiMail = "yonetici@ornek.test", YoneticiSifre = "Yonetici.123";
    public const string SahaMail = "saha@ornek.test", SahaSifre = "Saha.123";

    public WebApplicationFactory<Program> Fabrika { get; } = new();
    /// <summary>Stand-in sunucuların adresi (giriş, Logo REST, Telsam, SMS) ve aldıklarını yazdıkları klasör</summary>
    public string SunucuAdresi { get; private set; } = "";
    /// <summary>
    /// The folder passed to the server process as --veri. The process writes hazir.json here when
    /// it is ready.
    /// </summary>
    public string VeriKlasoru { get; private set; } = "";
    public int SmtpPortu { get; private set; }
    private Process? sunucular;

    public async Task InitializeAsync()
    {
        // The server address and the SMTP port each come from BosPort, so every fixture run uses
        // its own ports.
        SunucuAdresi = $"http://127.0.0.1:{BosPort()}";
        SmtpPortu = BosPort();
        // The server dll path is read from an assembly metadata attribute keyed ServersDll; First
        // throws if that attribute is absent. The settings file is looked up five levels above
        // this path.
        string dll = typeof(ServisFixture).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == "ServersDll").Value!;
        // stubs/ayarlar.json'daki stand-in adresleri (127.0.0.1:5100, SMTP 2525) bu testin sunucularına çevrilir
        var ayarlar = JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(Path.GetFullPath(Path.Combine(dll, "../../../../../ayarlar.json"))))!
            .Where(a => a.Key is not ("connectionString" or "firmaNo" or "donemNo"))
            .ToDictionary(a => a.Key, a => a.Value.Replace("http://127.0.0.1:5100", SunucuAdresi).Replace("2525", SmtpPortu.ToString()));
        // Olustur sets its own connectionString, firmaNo and donemNo first and then applies these
        // extra settings. The three keys were filtered out above so they cannot overwrite
        // Olustur's values. Olustur also switches the process working directory to the new folder.
        VeriKlasoru = Path.Combine(StandInVeritabani.Olustur(ayarlar), "veri");

        // SMTP stand-in'in sertifikası (veri/sertifika/smtp.pem, anahtarı veri/smtp-anahtar.pem) runsettings'in SSL_CERT_FILE'ındaki sabit yerde saklanır
        string? sertifikaKlasoru = Path.GetDirectoryName(Path.GetDirectoryName(Environment.GetEnvironmentVariable("SSL_CERT_FILE")));
        // The folder two levels above SSL_CERT_FILE holds a kept certificate. When the variable is
        // unset the path is null and copying is skipped. Copying before the server starts lets the
        // process reuse an earlier certificate.
        if (sertifikaKlasoru != null) SertifikaKopyala(sertifikaKlasoru, VeriKlasoru);
        // The Process is kept so DisposeAsync can kill it.
        sunucular = Process.Start(new ProcessStartInfo("dotnet") { ArgumentList = { dll, "--urls", SunucuAdresi, "--veri", VeriKlasoru, "--Smtp:Port", SmtpPortu.ToString() } })!;
        // Polls every 100 ms at most 300 times, about 30 seconds. When the loop ends, setup
        // continues whether or not hazir.json has appeared.
        for (int i = 0; i < 300 && !File.Exists(Path.Combine(VeriKlasoru, "hazir.json")); i++) await Task.Delay(100);
        // Copies in the opposite direction after start-up, so a certificate the server has just
        // produced is kept for later runs.
        if (sertifikaKlasoru != null) SertifikaKopyala(VeriKlasoru, sertifikaKlasoru);

        // stubs/kullanicilar.json'daki yönetici 1. gruptadır (her yetki), saha personeli 2. grupta (cari listeleyemez)
        using var context = new LogoContext();
        // The two groups differ only in CariListeleyebilsin, which StokVeUretimTests relies on to
        // get an authorization message for the field user.
        context.DvYetkiGrup.AddRange(
            new DvYetkiGrup { GrupAdi = "Yönetici", YetkiJson = "{\"cariYetkileri\":{\"CariListeleyebilsin\":true}}" },
            new DvYetkiGrup { GrupAdi = "Saha", YetkiJson = "{\"cariYetkileri\":{\"CariListeleyebilsin\":false}}" });
        context.SaveChanges();
    }

    /// <summary>NoAuth/Authenticate ile giriş yapar; dönen token'ı taşıyan istemci</summary>
    public async Task<HttpClient> GirisYap(string mail, string sifre)
    {
        // Every call returns a new client against the same in-process host.
        var istemci = Fabrika.CreateClient();
        var cevap = await Post(istemci, "NoAuth/Authenticate", new { mail, password = sifre });
        // When login fails and no jwtToken comes back, the cast gives null and no exception is
        // thrown here.
        istemci.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", (string?)cevap["resultObject"]?["jwtToken"]);
        return istemci;
    }

    /// <summary>api/{yol}'a json gövde ile POST; cevap gövdesi</summary>
    public async Task<JObject> Post(HttpClient istemci, string yol, object govde)
        => await Oku(await istemci.PostAsync("api/" + yol, new StringContent(JsonConvert.SerializeObject(govde), Encoding.UTF8, "application/json")));

    public async Task<JObject> Get(HttpClient istemci, string yol) => await Oku(await istemci.GetAsync("api/" + yol));

    /// <summary>
    /// Turns any reply body into a JObject. A body that fails to parse, such as a plain-text error,
    /// becomes an exception carrying the status number, its name and the raw text, for example "400
    /// BadRequest: …".
    /// </summary>
    private static async Task<JObject> Oku(HttpResponseMessage cevap)
    {
        string metin = await cevap.Content.ReadAsStringAsync();
        try { return JObject.Parse(metin); }
        catch (JsonReaderException) { throw new Exception($"{(int)cevap.StatusCode} {cevap.StatusCode}: {metin}"); }
    }

    /// <summary>
    /// Copies the certificate and key only when they exist in kaynak. Missing subfolders are
    /// created in hedef and existing files are overwritten.
    /// </summary>
    private static void SertifikaKopyala(string kaynak, string hedef)
    {
        foreach (var dosya in new[] { "sertifika/smtp.pem", "smtp-anahtar.pem" }.Where(d => File.Exists(Path.Combine(kaynak, d))))
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(hedef, dosya))!);
            File.Copy(Path.Combine(kaynak, dosya), Path.Combine(hedef, dosya), true);
        }
    }

    /// <summary>
    /// Binding port 0 makes the OS choose a free loopback port. The listener is stopped at once so
    /// the server can bind that port afterwards.
    /// </summary>
    private static int BosPort()
    {
        var dinleyici = new TcpListener(System.Net.IPAddress.Loopback, 0);
        dinleyici.Start();
        int port = ((System.Net.IPEndPoint)dinleyici.LocalEndpoint).Port;
        dinleyici.Stop();
        return port;
    }

    public Task DisposeAsync()
    {
        // Kill(true) ends the whole process tree of the server, not only the dotnet host.
        sunucular?.Kill(true);
        // Disposing the factory stops the in-process service.
        Fabrika.Dispose();
        return Task.CompletedTask;
    }
}
