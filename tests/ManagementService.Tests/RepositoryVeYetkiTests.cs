using ManagementBusiness.Business;
using ManagementDataAccess.Models;
using Newtonsoft.Json;
using Xunit;

namespace ManagementService.Tests
{
    [Collection(StandInVeritabani.Koleksiyon)]
    public class RepositoryVeYetkiTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so Olustur runs before every test in this
        /// class.
        /// </summary>
        public RepositoryVeYetkiTests() => StandInVeritabani.Olustur();

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void YetkilerGrubunCariListelemeYetkisiniVerir(bool izin)
        {
            // The cari listing flag is written as true or false, depending on the theory case.
            var grup = new DvYetkiGrup { GrupAdi = "Satış", YetkiJson = "{\"cariYetkileri\":{\"CariListeleyebilsin\":" + (izin ? "true" : "false") + "}}" };
            // Add fills in grup.Id, which the user dictionary on the next line refers to.
            new BllYetkiGrup().Add(grup);
            // sign-in'in token'a koyduğu kullanıcı kaydı (Newtonsoft ile okunmuş hali)
            var kullanici = JsonConvert.DeserializeObject<Dictionary<string, object>>("{\"Id\":7,\"YetkiGrupId\":" + grup.Id + "}")!;

            // Yetkiler finds the group through the dictionary's YetkiGrupId and must return
            // exactly the flag stored in its JSON.
            Assert.Equal(izin, new ManagementBusiness.Ortak().Yetkiler(kullanici).cariYetkileri.CariListeleyebilsin);
        }

        [Fact]
        public void UpdateVarOlanKaydiGunceller_FiltreliOkumaSadeceEslesenleriGetirir()
        {
            var bll = new BllYetkiGrup();
            var ilk = new DvYetkiGrup { GrupAdi = "A" };
            bll.Add(ilk);
            bll.Add(new DvYetkiGrup { GrupAdi = "B" });

            // aynı örnek önce okur, sonra gövdeden gelen (izlenmeyen) kopyayı günceller: controller'ların yaptığı gibi
            Assert.Equal(2, bll.GetAll().Count);
            // The update receives a new, untracked object that carries only the existing Id.
            bll.Update(new DvYetkiGrup { Id = ilk.Id, GrupAdi = "A2", YetkiJson = "{}" });

            // The StartsWith("A") filter excludes "B", so the single match must be the updated
            // row.
            var bulunan = new BllYetkiGrup().GetAll(a => a.GrupAdi!.StartsWith("A"));
            Assert.Equal(ilk.Id, Assert.Single(bulunan).Id);
            Assert.Equal("A2", bulunan[0].GrupAdi);
        }
    }
}
