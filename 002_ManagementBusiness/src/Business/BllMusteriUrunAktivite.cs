/*
 * Adds and deletes customer-product activity records through the inherited repository.
 */
using System.Linq;
using ManagementDataAccess.Models;
using ManagementBusiness.Repository;
namespace ManagementBusiness.Business
{
    public class BllMusteriUrunAktivite : Repository<DvMusteriUrunIliskisiAktiviteler>
    {
        /// <summary>
        /// Always inserts, whatever Id holds, and returns the same object.
        /// </summary>
        public object MusteriUrunAktiviteEkleGuncelle(DvMusteriUrunIliskisiAktiviteler detay)
        {
            Add(detay);

            return detay;
        }
        /// <summary>
        /// Finds the record by Id, deletes it and returns it; returns null when none matches.
        /// </summary>
        public object MusteriUrunAktiviteSil(int logicalref)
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
