/*
 * Lists rows whose Approve1text contains the search text, ignoring case. A null or empty search
 * returns every row.
 */
using ManagementBusiness.Repository;
using ManagementDataAccess.Models;

namespace ManagementBusiness.Business;

public class BllValvonixApproved : Repository<ValvonixApproved>
{
    public List<ValvonixApproved> Listele(string aranan)
    {
        aranan = aranan?.ToLower();
        return GetAll(a =>
        string.IsNullOrEmpty(aranan) ||
        (a.Approve1text ?? "").ToLower().Contains(aranan)
        ).ToList();
    }
}
