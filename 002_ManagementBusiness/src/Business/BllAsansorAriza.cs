/*
 * Elevator fault records (DvAsansorAriza) are saved, deleted and given accounting fields through
 * the inherited Repository. Each method looks rows up by Id and returns the record it acted on, or
 * null when none is found.
 */
using ManagementDataAccess.Models;
using ManagementBusiness.Repository;
namespace ManagementBusiness.Business
{
    public class BllAsansorAriza : Repository<DvAsansorAriza>
    {
        public object AsansorArizaEkleGuncelle(DvAsansorAriza detay)
        {
            if (detay.Id > 0)
                Update(detay);
            else
                Add(detay);

            return detay;
        }

        /// <summary>
        /// The parameter is compared with Id, not with a Logicalref column.
        /// </summary>
        public object AsansorArizaSil(int logicalref)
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
        /// Overwrites all three accounting fields in one save. When no row has the Id, nothing is
        /// written and null is returned.
        /// </summary>
        public object AsansorArizaMuhasebeGuncelle(int id, int muhasebelesme, int irsaliyeRef, string irsaliyeNo)
        {
            var ariza = GetSingle(d => d.Id == id);
            if (ariza != null)
            {
                ariza.Muhasebelesme = muhasebelesme;
                ariza.IrsaliyeRef = irsaliyeRef;
                ariza.IrsaliyeNo = irsaliyeNo;
                Update(ariza);
            }
            return ariza;
        }
    }
}
