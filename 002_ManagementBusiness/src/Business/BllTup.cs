/*
 * Adds or updates DvTupler records by Id, and deletes them by Id, returning the affected record.
 */
using ManagementBusiness.Repository;
using ManagementDataAccess.Models;
using System.Linq;

namespace ManagementBusiness.Business
{
    public class BllTup : Repository<DvTupler>
    {
        /// <summary>
        /// An Id greater than zero is treated as an existing record and updated. Zero or a negative
        /// Id adds a new record. The same object is returned either way.
        /// </summary>
        public object TupEkleGuncelle(DvTupler detay)
        {
            if (detay.Id > 0)
                base.Update(detay);
            else
                base.Add(detay);

            return detay;
        }
        /// <summary>
        /// The parameter is matched against Id. Returns the removed record, or null when none
        /// matches.
        /// </summary>
        public object TupSil(int logicalref)
        {
            var tupDetay = this.GetAll().FirstOrDefault(d => d.Id == logicalref);
            if (tupDetay != null)
            {
                base.Delete(tupDetay);
                return tupDetay;
            }
            return null;
        }
    }
}
