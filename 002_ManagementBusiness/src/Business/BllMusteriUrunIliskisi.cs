/*
 * Saves and deletes customer-product relation records through the inherited repository.
 */
using ManagementDataAccess.Models;
using ManagementBusiness.Repository;
namespace ManagementBusiness.Business
{
    public class BllMusteriUrunIliskisi : Repository<DvMusteriUrunIliskisi>
    {
        public object MusteriUrunEkleGuncelle(DvMusteriUrunIliskisi detay)
        {
            // A positive Id updates; otherwise the record is inserted.
            if (detay.Id > 0)
                Update(detay);
            else
                Add(detay);

            return detay;
        }
        /// <summary>
        /// Deletes the passed entity directly, without looking it up first, and returns it.
        /// </summary>
        public object MusteriUrunSil(DvMusteriUrunIliskisi detay)
        {
            
                Delete(detay);
                return detay;
            
        }
    }

    
}
