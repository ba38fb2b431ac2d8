/*
 * Elevator maintenance records (DvAsansorBakim) are saved, deleted and patched through the
 * inherited Repository. The update methods fetch the row by Id, change only the named fields and
 * save it back. They return null without writing when the Id is not found.
 */
using ManagementDataAccess.Models;
using ManagementBusiness.Repository;
namespace ManagementBusiness.Business
{
    public class BllAsansorBakim : Repository<DvAsansorBakim>
    {
        public object AsansorBakimEkleGuncelle(DvAsansorBakim detay)
        {
            if (detay.Id > 0)
                Update(detay);
            else
                Add(detay);

            return detay;
        }

        /// <summary>
        /// Matches on Id despite the parameter name, and returns the deleted row or null.
        /// </summary>
        public object AsansorBakimSil(int logicalref)
        {
            var kayit = GetSingle(d => d.Id == logicalref);
            if (kayit != null)
            {
                Delete(kayit);
                return kayit;
            }
            return null;
        }

        /// <summary>
        /// Sets Muhasebelesme, IrsaliyeRef and IrsaliyeNo together, so a single Update stores all
        /// three.
        /// </summary>
        public object AsansorBakimMuhasebeGuncelle(int id, int muhasebelesme, int irsaliyeRef, string irsaliyeNo)
        {
            var bakim = GetSingle(d => d.Id == id);
            if (bakim != null)
            {
                bakim.Muhasebelesme = muhasebelesme;
                bakim.IrsaliyeRef = irsaliyeRef;
                bakim.IrsaliyeNo = irsaliyeNo;
                Update(bakim);
            }
            return bakim;
        }

        /// <summary>
        /// Changes only Durumu; every other field keeps its stored value.
        /// </summary>
        public object AsansorBakimDurumGuncelle(int id, bool durum)
        {
            var bakim = GetSingle(d => d.Id == id);
            if (bakim != null)
            {
                bakim.Durumu = durum;
                Update(bakim);
            }
            return bakim;
        }
    }
}
