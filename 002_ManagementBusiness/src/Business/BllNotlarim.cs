/*
 * Saves notes with a partial update and deletes them by Id. Saving opens its own LogoContext
 * instead of using the inherited repository methods.
 */
using System.Linq;
using ManagementDataAccess.Models;
using ManagementBusiness.Repository;
namespace ManagementBusiness.Business
{
    public class BllNotlarim : Repository<DvNotlarim>
    {
        public object NotEkle(DvNotlarim detay)
        {
            // Returns the tracked stored note after an update, the passed note after an insert, or
            // null when a positive Id matches no note. Nothing is inserted in that last case.
            using (var db = new LogoContext())
            {
                if (detay.Id > 0)
                {
                    // update mantığı: sadece izinli alanlar
                    var mevcut = db.DvNotlarim
                                   .FirstOrDefault(x => x.Id == detay.Id);

                    if (mevcut != null)
                    {
                        // A null field in detay leaves the stored value unchanged, so callers can
                        // send only the fields they change.
                        if (detay.Aciklama != null)
                            mevcut.Aciklama = detay.Aciklama;

                        if (detay.TarihSaat != null)
                            mevcut.TarihSaat = detay.TarihSaat;

                        if (detay.CariId != null)
                            mevcut.CariId = detay.CariId;

                        db.SaveChanges();
                        return mevcut;
                    }
                }
                else
                {
                    // yeni kayıt
                    db.DvNotlarim.Add(detay);
                    db.SaveChanges();
                    return detay;
                }

                return null;
            }
        }

        /// <summary>
        /// Deletes by Id through the repository and returns the removed note, or null when no note
        /// has that Id.
        /// </summary>
        public object NotSil(int logicalref)
        {
            var kayit = GetAll().FirstOrDefault(d => d.Id == logicalref);
            if (kayit != null)
            {
                Delete(kayit);
                return kayit;
            }
            return null;
        }
    }

    
}
