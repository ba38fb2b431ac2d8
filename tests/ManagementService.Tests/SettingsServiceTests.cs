/*
 * Tests SettingsService's load and save against a throwaway folder. The constructor points the app
 * base directory at a fresh temp folder's bin subfolder and checks that FilePath moved with it.
 * Each test then drives LoadOrCreate and Save and reads the written file back the way the service
 * does, as a flat dictionary of strings. Dispose removes the override and deletes the folder. The
 * cases cover creation with defaults and a round trip, comment lines and keys unknown to the model
 * surviving a save, and a corrupt file being set aside.
 */
using IxnoRia;
using Newtonsoft.Json;
using Xunit;

namespace ManagementService.Tests
{
    // SettingsService.FilePath, AppContext.BaseDirectory'den hesaplanır. Testler onu geçici bir klasöre yönlendirir
    // (APP_CONTEXT_BASE_DIRECTORY), böylece test klasöründeki ayarlar.json'a dokunulmaz; koleksiyon diğer testlerden
    // sonra tek başına çalışır ve sonunda ayar geri alınıp klasör silinir.
    [CollectionDefinition(nameof(SettingsServiceTests), DisableParallelization = true)]
    public class SettingsServiceKoleksiyon { }

    /// <summary>
    /// DisableParallelization on the collection definition keeps these tests from running alongside
    /// others while the process-wide base directory is redirected.
    /// </summary>
    [Collection(nameof(SettingsServiceTests))]
    public class SettingsServiceTests : IDisposable
    {
        /// <summary>
        /// The folder name includes a new GUID, so each test instance gets its own folder and file.
        /// </summary>
        private readonly string kok = Path.Combine(Path.GetTempPath(), "ixnoria_" + Guid.NewGuid().ToString("N"));

        public SettingsServiceTests()
        {
            Directory.CreateDirectory(Path.Combine(kok, "bin"));
            // The trailing separator makes bin itself the base directory, and FilePath then
            // resolves one level up, directly in kok, as the first test asserts.
            AppContext.SetData("APP_CONTEXT_BASE_DIRECTORY", Path.Combine(kok, "bin") + Path.DirectorySeparatorChar);
            // Fails in the constructor if FilePath does not follow the override, before any test
            // could touch a settings file outside the temp folder.
            Assert.StartsWith(kok, SettingsService.FilePath);
        }

        public void Dispose()
        {
            // Removes the override before the folder it points to is deleted.
            AppContext.SetData("APP_CONTEXT_BASE_DIRECTORY", null);
            Directory.Delete(kok, true);
        }

        // Servis ayarlar.json'u böyle okur (ManagementDataAccess.Ortak.ayarlar): her değer string olmalı.
        private static Dictionary<string, string> ServisOkur() =>
            JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(SettingsService.FilePath));

        [Fact]
        public void DosyaYoksaVarsayilanlarlaOlusur_KaydedilenGeriOkunur()
        {
            // With no file present, LoadOrCreate writes one with the defaults firmaNo "001",
            // donemNo "01" and servisTuru "0".
            var ayar = SettingsService.LoadOrCreate();
            Assert.True(File.Exists(Path.Combine(kok, "ayarlar.json"))); // programın klasörünün (bin/) üst klasöründe
            Assert.Equal(("001", "01", "0"), (ayar.firmaNo, ayar.donemNo, ayar.servisTuru));
            Assert.Equal("001", ServisOkur()["firmaNo"]);
            Assert.False(ServisOkur().ContainsKey("authAdresi")); // yoksa servis kendi varsayılanını kullanır

            ayar.connectionString = "Data Source=/tmp/logo.db";
            ayar.servisTuru = "2";
            ayar.restAdresi = "http://127.0.0.1:32001";
            ayar.mailSmtpPort = "2525";
            SettingsService.Save(ayar);

            var okunan = SettingsService.LoadOrCreate();
            // Comparing the two serialized objects checks that every field round-trips, not only
            // the four set above.
            Assert.Equal(JsonConvert.SerializeObject(ayar), JsonConvert.SerializeObject(okunan));
            var servis = ServisOkur();
            // The mail keys are never set in this test, yet Save must still write each of them.
            foreach (var anahtar in new[] { "connectionString", "firmaNo", "donemNo", "servisTuru", "restAdresi",
                         "mailSmtpAdresi", "mailKullaniciAdi", "mailSifre", "mailSmtpPort" })
                Assert.True(servis.ContainsKey(anahtar), anahtar);
            Assert.Equal(("2", "http://127.0.0.1:32001", "2525"), (servis["servisTuru"], servis["restAdresi"], servis["mailSmtpPort"]));
        }

        [Fact]
        public void YorumSatirlariAtlanir_AdrestekiCiftBoluKalir_AuthAdresiKorunur()
        {
            // The input mixes a whole-line comment, an end-of-line comment and a value holding //
            // after an escaped quote, so comment stripping has to track string boundaries.
            // authAdresi and jwtAnahtari are keys that the loaded model may not carry.
            File.WriteAllText(SettingsService.FilePath,
                "// IxnoRia ayarları\n{\n  // firma\n  \"firmaNo\": \"125\", // satır sonu yorumu\n" +
                "  \"restAdresi\": \"http://127.0.0.1:32001\",\n  \"authAdresi\": \"http://127.0.0.1:5100/api/NoAuth/Authenticate\",\n  \"jwtAnahtari\": \"gizli-anahtar\",\n" +
                "  \"firmaUnvan\": \"A \\\"B // C\"\n}\n");

            var ayar = SettingsService.LoadOrCreate();

            Assert.Equal("125", ayar.firmaNo);
            Assert.Equal("http://127.0.0.1:32001", ayar.restAdresi);
            // Shows that the escaped quote is unescaped and that the // inside the string is kept
            // rather than cut off as a comment.
            Assert.Equal("A \"B // C", ayar.firmaUnvan);
            SettingsService.Save(ayar); // formda olmayan authAdresi ve jwtAnahtari kaydederken kaybolmaz
            Assert.Equal(("http://127.0.0.1:5100/api/NoAuth/Authenticate", "gizli-anahtar"), (ServisOkur()["authAdresi"], ServisOkur()["jwtAnahtari"]));
            // No corrupt_ backup means the commented file was accepted as valid rather than set
            // aside.
            Assert.Empty(Directory.GetFiles(Path.GetDirectoryName(SettingsService.FilePath), "*.corrupt_*"));
        }

        [Fact]
        public void BozukDosyaKenaraAlinir_VarsayilanlarYuklenir()
        {
            // Truncated JSON that cannot be parsed.
            File.WriteAllText(SettingsService.FilePath, "{ \"firmaNo\": \"125\", bozuk");

            var ayar = SettingsService.LoadOrCreate();

            // The load falls back to the default firmaNo instead of the partial "125".
            Assert.Equal("001", ayar.firmaNo);
            // Exactly one backup is made, named ayarlar.json.corrupt_ plus a suffix, and it holds
            // the original text unchanged.
            var yedek = Assert.Single(Directory.GetFiles(Path.GetDirectoryName(SettingsService.FilePath), "ayarlar.json.corrupt_*"));
            Assert.Equal("{ \"firmaNo\": \"125\", bozuk", File.ReadAllText(yedek));
            // A fresh default file replaces the broken one, so the service can read it again.
            Assert.Equal("001", ServisOkur()["firmaNo"]);
        }
    }
}
