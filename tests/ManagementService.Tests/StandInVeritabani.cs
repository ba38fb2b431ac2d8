using System.Text.Json;
using ManagementDataAccess.Models;
using Xunit;

// Stand-in veritabanı ve ayarlar.json işlemin çalışma klasörüne bağlı: testler sırayla, tek koleksiyonda çalışır
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ManagementService.Tests
{
    // Testler için stand-in veritabanı: yeni bir geçici klasöre ayarlar.json yazar (SQLite dosyası aynı klasörde),
    // işlemin çalışma klasörünü oraya alır ve veritabanını LogoContext'in modelinden oluşturur.
    // EF modeli işlem başına bir kez kurulur: tablo adlarındaki firma/dönem bütün testlerde aynı kalmalı.
    public static class StandInVeritabani
    {
        public const string Koleksiyon = "StandIn";
        public const string FirmaNo = "001";
        public const string DonemNo = "01";

        public static string Olustur(Dictionary<string, string>? ekAyarlar = null)
        {
            var klasor = Path.Combine(Path.GetTempPath(), "standin-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(klasor);
            var ayarlar = new Dictionary<string, string>
            {
                ["connectionString"] = "Data Source=" + Path.Combine(klasor, "logo.db"),
                ["firmaNo"] = FirmaNo,
                ["donemNo"] = DonemNo,
            };
            foreach (var ayar in ekAyarlar ?? new())
                ayarlar[ayar.Key] = ayar.Value;
            File.WriteAllText(Path.Combine(klasor, "ayarlar.json"), JsonSerializer.Serialize(ayarlar));
            // WebApplicationFactory servisin içerik kökünü çalışma klasöründeki bu dosyadan bulur
            File.Copy(Path.Combine(AppContext.BaseDirectory, "MvcTestingAppManifest.json"), Path.Combine(klasor, "MvcTestingAppManifest.json"));
            // servis malzeme resmi yoksa çalışma klasöründeki assets/items/resimyok.jpg'yi verir (servisin çıktısıyla gelir)
            Directory.CreateDirectory(Path.Combine(klasor, "assets", "items"));
            File.Copy(Path.Combine(AppContext.BaseDirectory, "assets", "items", "resimyok.jpg"), Path.Combine(klasor, "assets", "items", "resimyok.jpg"));
            Directory.SetCurrentDirectory(klasor);
            using var context = new LogoContext();
            context.Database.EnsureCreated();
            return klasor;
        }
    }

    [CollectionDefinition(StandInVeritabani.Koleksiyon)]
    public class StandInKoleksiyonu { }
}
