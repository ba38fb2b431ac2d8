/*
 * Saves users through the inherited repository. A positive Id updates and zero or negative
 * inserts; the passed object is returned.
 */
using ManagementDataAccess.Models;
using ManagementBusiness.Repository;
namespace ManagementBusiness.Business
{
    public class BllKullanici : Repository<DvKullanici>
    {
        public DvKullanici EkleGuncelle(DvKullanici kullanici)
        {
            
            if (kullanici.Id > 0)
                Update(kullanici);
            else
                Add(kullanici);            
            return kullanici;
        }
    }
}
