/*
 * Exposes only the inherited Repository operations for LgItem and adds no members of its own.
 */
using ManagementDataAccess.Models;
using ManagementBusiness.Repository;
namespace ManagementBusiness.Business
{
    public class BllStok : Repository<LgItem>
    {
    }
}
