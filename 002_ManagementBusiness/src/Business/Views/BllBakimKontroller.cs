/*
 * Lists, saves and deletes DvAsansorBakimKontroller rows through the inherited repository.
 */
using ManagementDataAccess.Models;
using System.Linq;

namespace ManagementBusiness.Business.Views
{
    public class BllBakimKontroller : ManagementBusiness.Repository.Repository<DvAsansorBakimKontroller>
    {
        public List<DvAsansorBakimKontroller> Listele(string aranan)
        {
            // aranan must not be null, since ToLower throws on it; an empty string lets every row
            // through.
            aranan = aranan.ToLower();
            return GetAll(a =>
                string.IsNullOrEmpty(aranan) ||
                (a.BakimGrubu ?? "").ToLower().Contains(aranan) ||
                (a.BakimAciklama ?? "").ToLower().Contains(aranan)
                ).ToList();
        }
        public object BakimEkleGuncelle(DvAsansorBakimKontroller detay)
        {

            // Any Id above zero counts as an existing row; zero or a negative Id goes to Add.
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
        public object Sil(int logicalref)
        {
            // Returns the deleted row, or null when no row has that Id, so callers can tell the
            // two cases apart.
            var sil = GetAll().FirstOrDefault(d => d.Id == logicalref);

            if (sil != null)
            {
                Delete(sil);
                return sil;
            }

            return null;
        }

    }
}
