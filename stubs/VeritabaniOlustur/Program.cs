// Stand-in aracı: SQL Server'daki Logo veritabanının yerine geçen SQLite veritabanını LogoContext'in kendi
// modelinden oluşturur (Logo tabloları, DV_ tabloları ve VALVONIX_ görünümleri burada tablodur).
// Çalışma klasöründeki ayarlar.json'u okur: connectionString ("Data Source=..."), firmaNo, donemNo.
using ManagementDataAccess.Models;

var olusturuldu = new LogoContext().Database.EnsureCreated();
Console.WriteLine(olusturuldu ? "Veritabanı oluşturuldu." : "Veritabanı zaten var.");
