/*
 * Exposes LvStinvtot through the generic repository, adding no queries of its own.
 */
using ManagementBusiness.Repository;
using ManagementDataAccess.Models;

namespace ManagementBusiness.Business.Views
{
    public class BllVwStokToplamlar : Repository<LvStinvtot>
    {
        public BllVwStokToplamlar()
        {
        }
    }
}
