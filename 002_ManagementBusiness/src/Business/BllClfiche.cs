/*
 * Repository for LgClfiche records; adds nothing to the inherited members.
 */
using ManagementBusiness.Repository;
using ManagementDataAccess.Models;

namespace ManagementBusiness.Business
{
    public class BllClFiche : Repository<LgClfiche>
    {
    }
}
