/*
 * Saves elevator records (DvAsansor). An Id above zero updates the existing row, any other Id adds
 * a new one, and the passed object is returned.
 */
using ManagementDataAccess.Models;
using ManagementBusiness.Repository;
namespace ManagementBusiness.Business
{
    public class BllAsansor : Repository<DvAsansor>
    {
        public object AsansorEkleGuncelle(DvAsansor detay)
        {
            if (detay.Id > 0)
                Update(detay);
            else
                Add(detay);

            return detay;
        }
    }
}
