/*
 * Holds every setting as a plain string. SettingsService writes and reads it as JSON whose keys
 * are these property names as written, and MainWindow copies it to and from the form. A missing,
 * unreadable or corrupt settings file is replaced by an instance built by the constructor below.
 */
namespace IxnoRia
{
    public class AppSettings
    {
        public string connectionString { get; set; }
        public string firmaNo { get; set; }
        public string donemNo { get; set; }
        public string firmaLogoUrl { get; set; }
        public string firmaUnvan { get; set; }

        /// <summary>
        /// MainWindow reads only "2" as the second service choice, and it saves every other value
        /// back as "0".
        /// </summary>
        public string servisTuru { get; set; }
        public string restAdresi { get; set; }
        public string restKullaniciAdi { get; set; }
        public string restSifre { get; set; }

        public string mailSmtpAdresi { get; set; }
        public string mailKullaniciAdi { get; set; }
        public string mailSifre { get; set; }
        /// <summary>
        /// Kept as text. Saving the form fails validation unless this parses as an integer.
        /// </summary>
        public string mailSmtpPort { get; set; }

        public string sanalPosLink { get; set; }

        // Servisin giriş sunucusu adresi: formda yok, ayarlar.json'da varsa okunup aynen yazılır (yoksa servis kendi varsayılanını kullanır)
        [System.Text.Json.Serialization.JsonIgnore(Condition = System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull)]
        public string authAdresi { get; set; }

        // Servisin token imza/şifreleme anahtarı: formda yok, ayarlar.json'da varsa okunup aynen yazılır (yoksa servis her açılışta rastgele üretir)
        [System.Text.Json.Serialization.JsonIgnore(Condition = System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull)]
        public string jwtAnahtari { get; set; }

        /// <summary>
        /// These are the defaults for a fresh file. authAdresi and jwtAnahtari stay null, so their
        /// WhenWritingNull attribute keeps them out of the JSON written from these defaults.
        /// </summary>
        public AppSettings()
        {
            connectionString = "Server=192.168.1.2,4423;Database=LOGODB;User Id=sa;Password=123456;TrustServerCertificate=True;";
            firmaNo = "001";
            donemNo = "01";
            firmaLogoUrl = "";
            firmaUnvan = "";
            servisTuru = "0";
            restAdresi = "http://192.168.1.2:32001";
            restKullaniciAdi = "LOGO";
            restSifre = "LOGO";
            mailSmtpAdresi = "";
            mailKullaniciAdi = "";
            mailSifre = "";
            mailSmtpPort = "587";
            sanalPosLink = "http://pos.cytebex.example";
        }
    }
}
