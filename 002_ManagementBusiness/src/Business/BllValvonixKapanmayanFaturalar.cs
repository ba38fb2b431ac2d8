/*
 * Lists rows dated from tarih1 to tarih2 inclusive, with times compared as given. A Definition
 * text match (ignoring case) and, for a positive cariId, a Cardref match narrow them further.
 */
using ManagementBusiness.Repository;
using ManagementDataAccess.Models;

namespace ManagementBusiness.Business;

public class BllValvonixKapanmayanFaturalar : Repository<ValvonixKapanmayanFaturalar>
{
    public List<ValvonixKapanmayanFaturalar> Listele(string aranan, int cariId, DateTime tarih1, DateTime tarih2)
    {
        aranan = aranan?.ToLower();
        return GetAll(a =>
        (string.IsNullOrEmpty(aranan) || (a.Definition ?? "").ToLower().Contains(aranan)) &&
        (cariId > 0 ? a.Cardref == cariId : true) &&
        (a.Date <= tarih2 && a.Date >= tarih1)
        );
    }
}
