/*
 * Lists all DvYetkiGrup rows and saves one row. A positive Id updates the existing row, otherwise
 * the row is added, and the same object is returned.
 */
using ManagementBusiness.Repository;
using ManagementDataAccess.Models;

namespace ManagementBusiness.Business;

public class BllYetkiGrup : Repository<DvYetkiGrup>
{
    public List<DvYetkiGrup> YetkiGruplari()
    {
        return GetAll().ToList();
    }

    public DvYetkiGrup YetkiEkleGuncelle(DvYetkiGrup yetkiGrup)
    {
        if (yetkiGrup.Id > 0)
        {
            Update(yetkiGrup);
        }
        else
        {
            Add(yetkiGrup);
        }
        return yetkiGrup;
    }
}
