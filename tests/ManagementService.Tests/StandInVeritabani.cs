using System.Text.Json;
using ManagementDataAccess.Models;
using Microsoft.EntityFrameworkCore;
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
            // A new folder per call, so each test gets an empty database file.
            var klasor = Path.Combine(Path.GetTempPath(), "standin-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(klasor);
            var ayarlar = new Dictionary<string, string>
            {
                ["connectionString"] = "Data Source=" + Path.Combine(klasor, "logo.db"),
                ["firmaNo"] = FirmaNo,
                ["donemNo"] = DonemNo,
            };
            // Extra settings override the three base keys when they share a name.
            foreach (var ayar in ekAyarlar ?? new())
                ayarlar[ayar.Key] = ayar.Value;
            File.WriteAllText(Path.Combine(klasor, "ayarlar.json"), JsonSerializer.Serialize(ayarlar));
            // WebApplicationFactory servisin içerik kökünü çalışma klasöründeki bu dosyadan bulur
            File.Copy(Path.Combine(AppContext.BaseDirectory, "MvcTestingAppManifest.json"), Path.Combine(klasor, "MvcTestingAppManifest.json"));
            // servis resimleri çalışma klasörünün assets/ altından okur (servisin çıktısındaki gibi: assets/{clcard,items}/resimyok.jpg)
            foreach (var dosya in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "assets"), "*", SearchOption.AllDirectories))
            {
                var hedef = Path.Combine(klasor, Path.GetRelativePath(AppContext.BaseDirectory, dosya));
                Directory.CreateDirectory(Path.GetDirectoryName(hedef)!);
                File.Copy(dosya, hedef);
            }
            // The working folder must change before LogoContext is built, because the settings and
            // database are resolved from it.
            Directory.SetCurrentDirectory(klasor);
            using var context = new LogoContext();
            // The schema comes from the model alone, and only when the database does not exist
            // yet.
            context.Database.EnsureCreated();
            return klasor;
        }

        /// <summary>Test satırlarını ekler: anahtarsız görünümler (stand-in'de tablo) EF ile eklenemez, sütunları modelden alınıp elle eklenir</summary>
        public static void Ekle(params object[] satirlar)
        {
            using var context = new LogoContext();
            foreach (var satir in satirlar)
            {
                var tip = context.Model.FindEntityType(satir.GetType())!;
                // Keyed types go through EF, which writes the generated key into the object on
                // SaveChanges.
                if (tip.FindPrimaryKey() != null) { context.Add(satir); continue; }
                // Null properties are skipped, so their columns take the table's defaults.
                var ozellikler = tip.GetProperties().Where(o => o.PropertyInfo!.GetValue(satir) != null).ToList();
                // The {i} placeholders are turned into parameters by ExecuteSqlRaw.
                string sql = $"INSERT INTO \"{tip.GetTableName()}\" ({string.Join(",", ozellikler.Select(o => $"\"{o.GetColumnName()}\""))}) VALUES ({string.Join(",", ozellikler.Select((o, i) => "{" + i + "}"))})";
                context.Database.ExecuteSqlRaw(sql, ozellikler.Select(o => o.PropertyInfo!.GetValue(satir)!).ToArray());
            }
            // Saves only the keyed rows added above. Raw inserts have already run.
            context.SaveChanges();
        }

        /// <summary>Tek satır ekler; üretilen anahtarıyla döner</summary>
        public static T Ekle<T>(T satir) where T : class
        {
            // Returns the same object. For keyed types its key is filled in; for keyless ones it
            // stays as given.
            Ekle(new object[] { satir });
            return satir;
        }
    }

    [CollectionDefinition(StandInVeritabani.Koleksiyon)]
    public class StandInKoleksiyonu { }
}
