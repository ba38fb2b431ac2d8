/*
 * Lists, saves and deletes DvApprovedLimit rows. LimitEkle updates a row when Logicalref is
 * positive and adds it otherwise. LimitSil returns the removed row, or null if none matches.
 */
using ManagementBusiness.Repository;
using ManagementDataAccess.Models;

namespace ManagementBusiness.Business;

public class BllDvApprovedLimit : Repository<DvApprovedLimit>
{
    public List<DvApprovedLimit> Listele() => GetAll().ToList();
    public object LimitEkle(DvApprovedLimit detay)
    {
        if (detay.Logicalref > 0)
        {
            Update(detay);
        }
        else
        {
            Add(detay);
        }
        return detay;
    }
    public object? LimitSil(int logicalref)
    {
        var rec = GetAll().FirstOrDefault(d => d.Logicalref == logicalref);
        if (rec != null)
        {
            Delete(rec);
            return rec;
        }

        return null;
    }
}
