/*
 * Repository for LgKsline rows, with no members beyond those inherited.
 */
using ManagementDataAccess.Models;
using ManagementBusiness.Repository;

namespace ManagementBusiness.Business
{
    public class BllKsLines : Repository<LgKsline>
    {
    }
}
