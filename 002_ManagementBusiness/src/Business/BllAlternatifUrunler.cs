/*
 * Exposes only the inherited Repository operations for LgItemSubs and adds no members.
 */
using ManagementDataAccess.Models;
using ManagementBusiness.Repository;
namespace ManagementBusiness.Business
{
    public class BllAlternatifUrunler : Repository<LgItemSubs>
    {
    }
}
