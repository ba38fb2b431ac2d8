/*
 * Saves a project record: a positive Logicalref updates it, anything else inserts it, and the same
 * object is returned.
 */
using ManagementBusiness.Repository;
using ManagementDataAccess.Models;


namespace ManagementBusiness.Business
{
    public class BllProject : Repository<LgProject>
    {
        public object ProjeEkleGuncelle(LgProject detay)
        {
            if (detay.Logicalref > 0)
                Update(detay);
            else
                Add(detay);

            return detay;
        }
    }
}
