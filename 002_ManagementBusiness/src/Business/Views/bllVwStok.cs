/*
 * Lists LvItem rows whose ItemsName contains aranan, ignoring case; empty aranan returns every
 * row, and a null one throws on ToLower.
 */
using ManagementBusiness.Repository;
using ManagementDataAccess.Models;

namespace ManagementBusiness.Business.Views
{
    public class BllVwStok : Repository<LvItem>
    {
        public List<LvItem> Listele(string aranan)
        {
            aranan = aranan.ToLower();
            return GetAll(a =>
            string.IsNullOrEmpty(aranan) ||
                ((a.ItemsName ?? "").ToLower().Contains(aranan)
            )
            , null).ToList();
        }
    }
}
