/*
 * Writes one stock line and one user through LogoContext, then reads them back in two ways. Raw
 * SQL against LG_001_01_STLINE and DV_KULLANICI shows that the entity mappings reach those table
 * names. Queries through a second context confirm the values round-trip.
 */
using ManagementDataAccess.Models;
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace ManagementService.Tests
{
    [Collection(StandInVeritabani.Koleksiyon)]
    public class LogoContextTests
    {
        [Fact]
        public void KayitAyarlardakiFirmaVeDonemTablolarinaYazilipGeriOkunur()
        {
            StandInVeritabani.Olustur();
            var tarih = new DateTime(2025, 3, 4);
            using (var context = new LogoContext())
            {
                context.LgStline.Add(new LgStline { Stockref = 7, Date = tarih });
                context.DvKullanici.Add(new DvKullanici { KullaniciAdi = "ayse" });
                context.SaveChanges();
            }

            // A second context is used so that the reads come from the database and not from
            // entities the first context is still tracking.
            using var okuma = new LogoContext();
            var baglanti = okuma.Database.GetDbConnection();
            baglanti.Open();
            using var komut = baglanti.CreateCommand();
            komut.CommandText = "SELECT (SELECT COUNT(*) FROM LG_001_01_STLINE WHERE STOCKREF = 7 AND DATE_ IS NOT NULL)"
                + " + (SELECT COUNT(*) FROM DV_KULLANICI WHERE KullaniciAdi = 'ayse')";
            // Each subquery yields 1 when its row exists, so 1 + 1 = 2 proves both inserts landed;
            // DATE_ IS NOT NULL also proves the date column was written.
            Assert.Equal(2L, Convert.ToInt64(komut.ExecuteScalar()));
            Assert.Equal(tarih, okuma.LgStline.Single(a => a.Stockref == 7).Date);
            // Single() requires DvKullanici to hold exactly this one user, which depends on
            // Olustur having run at the start of the test.
            Assert.Equal("ayse", okuma.DvKullanici.Single().KullaniciAdi);
        }
    }
}
