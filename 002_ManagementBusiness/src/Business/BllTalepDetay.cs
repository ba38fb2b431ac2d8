/*
 * Request detail lines (DvTalepDetay) are saved and searched. Saving updates the line when Id is
 * positive and adds it otherwise.
 */
using ManagementDataAccess.Models;
using ManagementBusiness.Repository;
namespace ManagementBusiness.Business
{
    public class BllTalepDetay : Repository<DvTalepDetay>
    {
        public object TalepDetayEkleGuncelle(DvTalepDetay detay)
        {
            if (detay.Id > 0)
                Update(detay);
            else
                Add(detay);

            return detay;
        }

        /// <summary>
        /// Performs a case-insensitive search on TalepAciklama. A fisId of 0 or below lists lines
        /// of every request; a positive one lists only that request's lines.
        /// </summary>
        public List<DvTalepDetay> Listele(string aranan, int fisId)
        {
            aranan = aranan?.ToLower();
            return GetAll(a =>
            (string.IsNullOrEmpty(aranan) || (a.TalepAciklama ?? "").ToLower().Contains(aranan))
            && (fisId > 0 ? a.TalepId == fisId : true)
            ).ToList();
        }
    }
}
