/*
 * Lists DvKategori rows filtered by name and ordered by SiraNo, and saves one row by update or
 * insert depending on its Id.
 */
using ManagementDataAccess.Models;
using System.Linq;

namespace ManagementBusiness.Business.Views
{
    public class BllDvKategori : ManagementBusiness.Repository.Repository<DvKategori>
    {
        public List<DvKategori> Listele(string aranan)
        {
            // Null search text becomes empty, so it returns every row instead of throwing.
            aranan = aranan?.ToLower() ?? "";
            // Rows without SiraNo sort last: SiraNo 3, null, 1 comes out as 1, 3, null.
            return GetAll(a =>
                    string.IsNullOrEmpty(aranan) ||
                    (a.Adi ?? "").ToLower().Contains(aranan)
                )
                .OrderBy(a => a.SiraNo == null ? 1 : 0)
                .ThenBy(a => a.SiraNo)
                .ToList();
        }
        public object EkleGuncelle(DvKategori detay)
        {

            if (detay.Id > 0)
            {
                Update(detay);
            }
            else
            {
                Add(detay);
            }

            return detay;
        }
    }
}
