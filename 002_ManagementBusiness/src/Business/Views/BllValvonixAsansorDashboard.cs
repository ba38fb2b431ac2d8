/*
 * Returns every row of the elevator dashboard view, with no filtering.
 */
using System.Collections.Generic;
using System.Linq;
using ManagementBusiness.Repository;
using ManagementDataAccess.Models;
namespace ManagementBusiness.Business.Views
{
    public class BllValvonixAsansorDashboard : Repository<ValvonixAsansorDashboard>
    {
        public List<ValvonixAsansorDashboard> Listele()
        {
            return GetAll().ToList();
        }
    }
}
