/*
 * Stores pending stock counts and approves them in bulk. SayimEkle saves rows as unapproved.
 * SayimlariOnayla reads a warehouse's unapproved rows, merges them per product and unit, and hands
 * the totals to BllSayim.HizliSayimEkle. Each source row is marked approved through Guncelle only
 * after that call returns a non-null result.
 */
using ManagementBusiness.Business.Views;
using ManagementBusiness.Repository;
using ManagementDataAccess.Entities;
using ManagementDataAccess.Models;

namespace ManagementBusiness.Business
{
    public class BllSayimOnay : Repository<DvSayimOnay>
    {

        public List<DvSayimOnay> SayimEkle(List<DvSayimOnay> sayimlar)
        {
            foreach (var sayim in sayimlar)
            {
                sayim.Onaylandi = false;
                // A missing warehouse number is stored as 0; the approval time is overwritten with
                // the current time.
                sayim.DepoNr ??= 0;
                sayim.Tarih = DateTime.Now;
                Add(sayim);
            }

            return sayimlar;

        }

        public List<DvSayimOnay> OnaylanmamisSayimlar(short depoNr, int kullaniciId)
        {
            // A kullaniciId of zero or below drops the user filter and returns the unapproved
            // counts of every user in the warehouse.
            return GetAll(a => a.DepoNr == depoNr && a.Onaylandi == false && (kullaniciId <= 0 || a.KullaniciId == kullaniciId)).ToList();
        }

        public object SayimlariOnayla(short depoNr, int kullaniciId, Dictionary<string, object?> kullanici)
        {
            var sayimlar = OnaylanmamisSayimlar(depoNr, kullaniciId);

            // Rows with the same product and unit are merged: counts of 3 and 4 for product 5,
            // unit 1 become one EntSayim with Miktar 7. A missing product or unit id becomes -1.
            List<EntSayim> hizliSayimlar = sayimlar.GroupBy(a => new { a.UrunId, a.BirimId }).Select(a => new EntSayim()
            {
                UrunId = (a.FirstOrDefault() ?? new()).UrunId ?? -1,
                SatirBirimId = (a.FirstOrDefault() ?? new()).BirimId ?? -1,
                DepoNr = (a.FirstOrDefault() ?? new()).DepoNr ?? 0,
                Miktar = a.Select(s => s.Miktar).Sum() ?? 0.0
            }).ToList();

            if (hizliSayimlar.Count > 0)
            {
                var sonuc = new BllSayim().HizliSayimEkle(hizliSayimlar);
                if (sonuc is not null) 
                {
                    foreach (var sayim in sayimlar)
                    {
                        sayim.Onaylandi = true;
                        new BllSayimOnay().Guncelle(sayim);

                    }

                    return sonuc;
                }

            }

            // Reached when no unapproved rows exist or the correction call returns null; nothing
            // is marked approved then.
            return "Sayılacak ürün bulunamadı!";
        }

        public void Guncelle(DvSayimOnay sayim)
        {
            // Loads the stored row by Id in a new context and copies only Onaylandi, Tarih and
            // DepoNr; an unknown Id is silently skipped.
            using (LogoContext context = new())
            {
                var kayit = context.DvSayimOnays.FirstOrDefault(x => x.Id == sayim.Id);
                if (kayit != null)
                {
                    kayit.Onaylandi = sayim.Onaylandi;
                    kayit.Tarih = sayim.Tarih;
                    kayit.DepoNr = sayim.DepoNr;
                    context.SaveChanges();
                }
            }
        }

    }
}
