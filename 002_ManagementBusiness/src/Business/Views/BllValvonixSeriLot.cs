/*
 * Searches serial/lot view rows (ValvonixSeriLot) case-insensitively by text in Code or Name,
 * optionally narrowed by item and by Sltype.
 */
using ManagementBusiness.Repository;
using ManagementDataAccess.Models;

namespace ManagementBusiness.Business.Views
{
    public class BllValvonixSeriLot : Repository<ValvonixSeriLot>
    {
        /// <summary>
        /// A stokId or islemTip of 0 or below turns that filter off, and an empty aranan matches
        /// every row.
        /// </summary>
        public List<ValvonixSeriLot> Listele(string aranan, int stokId, int islemTip)
        {
            aranan = aranan?.ToLower();
            return GetAll(a =>
            (string.IsNullOrEmpty(aranan) || (a.Code ?? "").ToLower().Contains(aranan) ||
            (a.Name ?? "").ToLower().Contains(aranan))
            && (stokId > 0 ? a.Itemref == stokId : true)
            && (islemTip > 0 ? a.Sltype == islemTip : true) // seri/lot takip türü
            );
        }
    }
}
