/*
 * Edits the application settings in a WPF form and can apply a bundled SQL script to the database.
 * On Loaded, Yukle gets the settings from SettingsService and BindToForm copies them into the
 * controls. btnKaydet_Click validates the form, copies the controls back into the same _settings
 * object with FormToModel, and saves it. The four SQL fields are linked to the connection string
 * box: editing a field rebuilds the string through BuildConnectionString unless _suppressConnBuild
 * is set. The script button reads its company, period and database values and its connection
 * string from the form, not from the saved file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media.Imaging;

namespace IxnoRia
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Stays null until Loaded runs Yukle. FormToModel writes into this object in place, so
        /// values with no control on the form, such as authAdresi and jwtAnahtari, are saved back
        /// unchanged.
        /// </summary>
        private AppSettings _settings;

        /// <summary>
        /// Set while BindToForm fills the SQL fields from the stored connection string. Without it,
        /// each field assignment would fire SqlFields_Changed and overwrite txtConn with a string
        /// built from half-filled fields.
        /// </summary>
        private bool _suppressConnBuild = false;

        public MainWindow()
        {
            InitializeComponent();

            Loaded += MainWindow_Loaded;

            // SQL alanları değiştikçe Connection String otomatik üretilsin
            txtSqlServer.TextChanged += SqlFields_Changed;
            txtSqlDatabase.TextChanged += SqlFields_Changed;
            txtSqlUser.TextChanged += SqlFields_Changed;
            // SqlFields_Changed takes RoutedEventArgs, so the same handler can serve both the
            // TextChanged events and the PasswordBox event.
            txtSqlPass.PasswordChanged += SqlFields_Changed;
        }

        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // XAML ListBoxItem yer almıyor; default seçimi kod ile yapıyoruz
            if (cmbServisTuru.SelectedIndex < 0) cmbServisTuru.SelectedIndex = 0;
            // Runs after the controls exist, so BindToForm can fill them with their change
            // handlers already attached.
            Yukle();
        }

        private void Yukle()
        {
            _settings = SettingsService.LoadOrCreate();
            BindToForm();
        }

        private void BindToForm()
        {
            // Önce normal alanları yükle
            txtFirmaNo.Text = _settings.firmaNo ?? "";
            txtDonemNo.Text = _settings.donemNo ?? "";
            txtUnvan.Text = _settings.firmaUnvan ?? "";

            // Servis türü seçimi (XAML ListBoxItem yok => SelectedIndex ile)
            cmbServisTuru.SelectedIndex = (_settings.servisTuru == "2") ? 1 : 0;

            txtRestAdres.Text = _settings.restAdresi ?? "";
            txtRestUser.Text = _settings.restKullaniciAdi ?? "";
            txtRestPass.Password = _settings.restSifre ?? "";

            txtSmtp.Text = _settings.mailSmtpAdresi ?? "";
            txtMailUser.Text = _settings.mailKullaniciAdi ?? "";
            txtMailPass.Password = _settings.mailSifre ?? "";
            txtSmtpPort.Text = _settings.mailSmtpPort ?? "";

            txtPosLink.Text = _settings.sanalPosLink ?? "";
            txtLogo.Text = _settings.firmaLogoUrl ?? "";
            // Shows the preview for the stored logo address at load. Later edits to txtLogo update
            // it only through btnLogoOnizle_Click.
            YansitLogo(txtLogo.Text);

            // SQL alanlarını Connection String'den doldur (kullanıcı isterse hala manuel değiştirebilir)
            // Burada otomatik üretmeyi kapatıp, açılışta alanları dolduracağız
            _suppressConnBuild = true;
            try
            {
                // Settings.connectionString var ise oradan
                txtConn.Text = _settings.connectionString ?? "";

                if (!string.IsNullOrWhiteSpace(_settings.connectionString))
                {
                    try
                    {
                        // The builder throws on text it cannot parse. The catch below then skips
                        // the field fill, and txtConn still shows the stored text.
                        var b = new System.Data.SqlClient.SqlConnectionStringBuilder(_settings.connectionString);

                        // Server alanı "server,port" olabileceği için olduğu gibi aktarılır.
                        txtSqlServer.Text = b.DataSource ?? "";
                        txtSqlDatabase.Text = b.InitialCatalog ?? "";
                        txtSqlUser.Text = b.UserID ?? "";
                        txtSqlPass.Password = b.Password ?? "";
                    }
                    catch
                    {
                        // Bozuk conn ise boş bırak
                    }
                }

                else
                {
                    // Conn yoksa default doldur
                    txtSqlServer.Text = "192.168.1.2,4423";
                    txtSqlDatabase.Text = "LOGODB";
                    txtSqlUser.Text = "sa";
                    txtSqlPass.Password = "123456";
                }
            }
            finally
            {
                // Re-enables rebuilding for the user's later edits. A non-empty stored string is
                // not regenerated here, so keywords the four fields cannot show are kept until a
                // SQL field is edited.
                _suppressConnBuild = false;

                // Kayıtlı Connection String olduğu gibi kalır; yoksa varsayılan alanlardan üret
                if (string.IsNullOrWhiteSpace(_settings.connectionString))
                    BuildConnectionString();
            }
        }

        /// <summary>
        /// Any edit to any of the four fields regenerates the whole string, so hand edits made in
        /// txtConn are replaced on the next field change.
        /// </summary>
        private void SqlFields_Changed(object sender, RoutedEventArgs e)
        {
            if (_suppressConnBuild) return;
            BuildConnectionString();
        }

        /// <summary>
        /// Builds from all four fields at once and always adds TrustServerCertificate. If the
        /// builder throws, txtConn keeps its previous text.
        /// </summary>
        private void BuildConnectionString()
        {
            try
            {
                var server = (txtSqlServer.Text ?? "").Trim();
                var db = (txtSqlDatabase.Text ?? "").Trim();
                var user = (txtSqlUser.Text ?? "").Trim();
                var pass = txtSqlPass.Password ?? "";

                // server alanına ",1433" gibi port yazılırsa Data Source formatı doğal olarak server,port olur.
                // Değerler builder ile yazılır: ; = ' " içeren değerler tırnaklanır
                txtConn.Text = new System.Data.SqlClient.SqlConnectionStringBuilder
                {
                    DataSource = server,
                    InitialCatalog = db,
                    UserID = user,
                    Password = pass,
                    TrustServerCertificate = true
                }.ConnectionString;
            }
            catch
            {
                // alanlar henüz eksikse hiçbir şey yapma
            }
        }

        /// <summary>
        /// This is async void because it is a WPF event handler. Everything after the confirmation
        /// runs inside the outer try, so validation failures and SQL errors end in the error
        /// message box.
        /// </summary>
        private async void btnSqlCalistir_Click(object sender, RoutedEventArgs e)
        {
            var onay = MessageBox.Show(
                "DbSql/LogAppSql.sql dosyası çalıştırılacak ve veritabanı güncellenecek.\nDevam etmek istiyor musunuz?",
                "Onay Gerekiyor",
                MessageBoxButton.YesNo,
                MessageBoxImage.Question);

            if (onay != MessageBoxResult.Yes)
                return;

            // The script is looked up in the DbSql folder under AppContext.BaseDirectory, the
            // executable's folder.
            string sqlPath = System.IO.Path.Combine(
                AppContext.BaseDirectory,
                "DbSql",
                "LogAppSql.sql");

            if (!File.Exists(sqlPath))
            {
                MessageBox.Show(
                    "SQL dosyası bulunamadı:\n" + sqlPath,
                    "Hata",
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
                return;
            }

            try
            {
                // SQL oku
                string sql = File.ReadAllText(sqlPath);

                // FirmaNo replace (SQL içindeki 001 token'ları)
                var firmaNo = (txtFirmaNo.Text ?? "").Trim();
                if (string.IsNullOrWhiteSpace(firmaNo))
                    throw new Exception("Firma No (txtFirmaNo) boş olamaz.");
                if (!System.Text.RegularExpressions.Regex.IsMatch(firmaNo, @"^\d+$"))
                    throw new Exception("Firma No yalnızca rakamlardan oluşmalıdır.");

                // Sayısal olan 3 haneli "001" token'ını firmaNo ile değiştir
                sql = System.Text.RegularExpressions.Regex.Replace(sql, @"(?<!\d)001(?!\d)", firmaNo);

                // DönemNo replace (istenen özel model: _01_ -> _" + donemNo + "_)
                var donemNo = (txtDonemNo.Text ?? "").Trim();
                if (string.IsNullOrWhiteSpace(donemNo))
                    throw new Exception("Dönem No (txtDonemNo) boş olamaz.");
                if (!System.Text.RegularExpressions.Regex.IsMatch(donemNo, @"^\d+$"))
                    throw new Exception("Dönem No yalnızca rakamlardan oluşmalıdır.");
                // Plain text replacement of every "_01_", run after the company step. The period
                // is not padded, so "3" yields "_3_".
                sql = sql.Replace("_01_", "_" + donemNo + "_");

                // DBADI replace
                // Kullanıcı txtSqlDatabase alanını doldurmadıysa hata fırlatılır.
                var dbAdi = (txtSqlDatabase.Text ?? "").Trim();
                if (string.IsNullOrWhiteSpace(dbAdi))
                    throw new Exception("Veritabanı adı (txtSqlDatabase) boş olamaz.");
                if (!System.Text.RegularExpressions.Regex.IsMatch(dbAdi, @"^\w+$"))
                    throw new Exception("Veritabanı adı yalnızca harf, rakam ve alt çizgi içerebilir.");
                // Replaces DBADI wherever it occurs, including inside longer identifiers. The \w
                // check above limits the name to letters, digits and underscores.
                sql = sql.Replace("DBADI", dbAdi);

                // GO ile böl (SSMS davranışı)
                var batches = System.Text.RegularExpressions.Regex.Split(
                        sql,
                        "^\\s*GO\\s*;$|^\\s*GO\\s*$",
                        System.Text.RegularExpressions.RegexOptions.IgnoreCase |
                        System.Text.RegularExpressions.RegexOptions.Multiline)
                    .Select(s => s?.Trim())
                    .Where(s => !string.IsNullOrWhiteSpace(s))
                    .ToList();

                // Reached before any connection is opened, so a script made only of GO lines
                // touches nothing.
                if (batches.Count == 0)
                {
                    MessageBox.Show(
                        "Çalıştırılacak SQL komutu bulunamadı.",
                        "Bilgi",
                        MessageBoxButton.OK,
                        MessageBoxImage.Information);
                    return;
                }

                // Uses the connection string shown in the form, which can differ from the saved
                // file if the form has not been saved.
                var connStr = (txtConn.Text ?? "").Trim();
                if (string.IsNullOrWhiteSpace(connStr))
                    throw new Exception("Connection String boş.");

                int executed = 0;

                using (var conn = new System.Data.SqlClient.SqlConnection(connStr))
                {
                    await conn.OpenAsync();
                    // All batches share one transaction. If any batch fails, the catch rolls back
                    // the batches already run and rethrows to the outer handler.
                    using (var tr = conn.BeginTransaction())
                    {
                        try
                        {
                            foreach (var batch in batches)
                            {
                                using (var cmd = new System.Data.SqlClient.SqlCommand(batch, conn, tr))
                                {
                                    cmd.CommandType = System.Data.CommandType.Text;
                                    // A timeout of 0 means the command has no time limit.
                                    cmd.CommandTimeout = 0; // uzun script'ler için
                                    // ExecuteNonQuery returns -1 for a batch that reports no row
                                    // count, such as DDL, so the total shown below can be lower
                                    // than the rows touched, or negative.
                                    executed += await cmd.ExecuteNonQueryAsync();
                                }
                            }

                            tr.Commit();
                        }
                        catch
                        {
                            tr.Rollback();
                            throw;
                        }
                    }
                }

                MessageBox.Show(
                    $"SQL script başarıyla uygulandı.\nToplam etkilenen kayıt: {executed}",
                    "Başarılı",
                    MessageBoxButton.OK,
                    MessageBoxImage.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    "SQL çalıştırma sırasında hata oluştu:\n" + ex.Message,
                    "Hata",
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Checks run in order, and the first failure sets hata and returns false. hata is empty on
        /// success. Company and period numbers are not checked here, only by the SQL button.
        /// </summary>
        private bool ValidateForm(out string hata)
        {
            // Basit doğrulamalar
            if (string.IsNullOrWhiteSpace(txtConn.Text))
            {
                hata = "Connection String boş olamaz.";
                return false;
            }

            // SMTP Port sayısal mı
            if (!int.TryParse(txtSmtpPort.Text, out _))
            {
                hata = "SMTP Port sayısal olmalıdır.";
                return false;
            }

            // Servis türü REST ise adres zorunlu
            if (cmbServisTuru.SelectedIndex == 1)
            {
                if (string.IsNullOrWhiteSpace(txtRestAdres.Text))
                {
                    hata = "REST adresi boş olamaz (Servis Türü=2).";
                    return false;
                }
                }

            hata = "";
            return true;
        }

        /// <summary>
        /// Requires _settings from Yukle. Text fields are trimmed, but the three passwords are
        /// copied as typed, so leading or trailing spaces in them are kept.
        /// </summary>
        private void FormToModel()
        {
            _settings.connectionString = txtConn.Text.Trim();
            _settings.firmaNo = txtFirmaNo.Text.Trim();
            _settings.donemNo = txtDonemNo.Text.Trim();
            _settings.firmaLogoUrl = txtLogo.Text.Trim();
            _settings.firmaUnvan = txtUnvan.Text.Trim();

            // XAML ListBoxItem yok; index'e göre set
            _settings.servisTuru = (cmbServisTuru.SelectedIndex == 1) ? "2" : "0";

            _settings.restAdresi = txtRestAdres.Text.Trim();
            _settings.restKullaniciAdi = txtRestUser.Text.Trim();
            _settings.restSifre = txtRestPass.Password;

            _settings.mailSmtpAdresi = txtSmtp.Text.Trim();
            _settings.mailKullaniciAdi = txtMailUser.Text.Trim();
            _settings.mailSifre = txtMailPass.Password;
            _settings.mailSmtpPort = txtSmtpPort.Text.Trim();

            _settings.sanalPosLink = txtPosLink.Text.Trim();
        }

        /// <summary>
        /// Validation runs before _settings is changed. If Save then throws, _settings already
        /// holds the form values but the file does not.
        /// </summary>
        private void btnKaydet_Click(object sender, RoutedEventArgs e)
        {
            if (!ValidateForm(out var hata))
            {
                MessageBox.Show(hata, "Doğrulama", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            try
            {
                FormToModel();
                SettingsService.Save(_settings);

                MessageBox.Show(
                    $"Ayarlar kaydedildi:\n\n{SettingsService.FilePath}",
                    "Bilgi",
                    MessageBoxButton.OK,
                    MessageBoxImage.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    "Kaydetme sırasında hata oluştu:\n" + ex.Message,
                    "Hata",
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Opens the executable's folder, while the settings file sits one level up at
        /// SettingsService.FilePath. Any failure to start Explorer is ignored.
        /// </summary>
        private void btnKlasor_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Uygulama klasörünü aç
                Process.Start("explorer.exe", AppContext.BaseDirectory);
            }
            catch
            {
                // sessiz geç
            }
        }
        
        private void btnLogoOnizle_Click(object sender, RoutedEventArgs e)
        {
            YansitLogo(txtLogo.Text);
        }

        /// <summary>
        /// The preview is cleared first, so any failure leaves it empty. Only absolute URIs are
        /// accepted: a relative path or plain text throws in the Uri constructor and is caught.
        /// OnLoad has the image data read into memory at load time.
        /// </summary>
        private void YansitLogo(string url)
        {
            try
            {
                imgLogo.Source = null;

                if (string.IsNullOrWhiteSpace(url))
                    return;

                var bmp = new BitmapImage();
                bmp.BeginInit();
                bmp.UriSource = new Uri(url, UriKind.Absolute);
                bmp.CacheOption = BitmapCacheOption.OnLoad;
                bmp.EndInit();

                imgLogo.Source = bmp;
            }
            catch
            {
                // URL geçersizse: önizlemeyi boş bırak
            }
        }
    }
}
