/*
 * Agenda records (DvAjanda) are saved, deleted and searched through the inherited Repository
 * methods. An Id above zero marks an existing record to update, and any other Id adds a new one.
 */
using ManagementDataAccess.Models;
using ManagementBusiness.Repository;
namespace ManagementBusiness.Business
{
    public class BllAjanda : Repository<DvAjanda>
    {
        /// <summary>
        /// Returns the same object it was given, not a copy.
        /// </summary>
        public object AjandaEkle(DvAjanda detay)
        {
            if (detay.Id > 0)
                Update(detay);
            else
                Add(detay);

            return detay;
        }

        /// <summary>
        /// Returns the deleted record, or null when no record has that Id.
        /// </summary>
        public object AjandaSil(int Id)
        {
            var kayit = GetSingle(d => d.Id == Id);
            if (kayit != null)
            {
                Delete(kayit);
                return kayit;
            }
            return null;
        }

        /// <summary>
        /// Each filter is skipped when its argument is empty. A null or empty aranan matches
        /// everything, a null tarih matches any date, and a kullaniciId of 0 or below matches every
        /// user. Text matching is case-insensitive on Konu or Aciklama, with null fields treated as
        /// empty. Dates are compared by day only.
        /// </summary>
        public List<DvAjanda> Listele(string aranan, DateTime? tarih, int kullaniciId)
        {
            aranan = aranan?.ToLower();
            return GetAll(a =>
            (string.IsNullOrEmpty(aranan) || (a.Konu ?? "").ToLower().Contains(aranan) ||
            (a.Aciklama ?? "").ToLower().Contains(aranan))
            && (tarih == null || (a.Tarih.HasValue && a.Tarih.Value.Date == tarih.Value.Date))
            && (kullaniciId > 0 ? a.Kullanici == kullaniciId : true)
            );
        }
    }
}
