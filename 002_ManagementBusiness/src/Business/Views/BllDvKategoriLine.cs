/*
 * Reads and writes DvKategoriLine rows: lists them by optional StokId and KategoriId, saves a
 * batch item by item, and deletes one by Id.
 */
using ManagementDataAccess.Models;
using System.Linq;

namespace ManagementBusiness.Business.Views
{
    public class BllDvKategoriLine : ManagementBusiness.Repository.Repository<DvKategoriLine>
    {
        public List<DvKategoriLine> Listele(int? urunId= null, int? kategoriId= null)
        {
            // A null argument drops that condition, so Listele() with no arguments returns every
            // row.
            return GetAll(a =>
                    (urunId == null || a.StokId == urunId) &&
                    (kategoriId == null || a.KategoriId == kategoriId)
                ).ToList();
        }
        public List<DvKategoriLine> EkleGuncelle(List<DvKategoriLine> detaylar)
        {
            // Each item is routed on its own Id, so one batch can mix updates and inserts.
            foreach (var detay in detaylar)
            {
                if (detay.Id > 0)
                {
                    Update(detay);
                }
                else
                {
                    Add(detay);
                }
            }


            return detaylar;
        }
        public object sil(int id)
        {
            var sil = GetAll().FirstOrDefault(d => d.Id == id);

            if (sil != null)
            {
                Delete(sil);
                return sil;
            }

            return null;
        }
    }

}
