/*
 * Lists rows for one Rollref. A zero or negative rollref returns all rows.
 */
using ManagementBusiness.Repository;
using ManagementDataAccess.Models;

namespace ManagementBusiness.Business;

public class BllValvonixCscard : Repository<ValvonixCscard>
{
    public List<ValvonixCscard> Listele(int rollref)
    {
        return GetAll(a => rollref > 0 ? a.Rollref == rollref : true);
    }
}
