using ManagementDataAccess.Models;
using System.Linq;

namespace ManagementBusiness.Business.Views
{
    public class BllValvonixCagrilar : ManagementBusiness.Repository.Repository<ValvonixCagrilar>
    {
        public List<ValvonixCagrilar> Listele(string aranan, int cariId, DateTime tarih1, DateTime tarih2, bool? durum = null)
        {
            aranan = aranan.ToLower();
            // Lists ValvonixCagrilar rows matching search text, an optional customer, a date range
            // and a status flag, all joined in one predicate passed to GetAll.
            return GetAll(a =>
                (
                    string.IsNullOrEmpty(aranan) ||
                    (a.MusteriAdi ?? "").ToLower().Contains(aranan) ||
                    (a.MusteriKodu ?? "").ToLower().Contains(aranan) ||
                    (a.Cevaplayan ?? "").ToLower().Contains(aranan) ||
                    (a.TalepDetay ?? "").ToLower().Contains(aranan) ||
                    (a.Arayan ?? "").ToLower().Contains(aranan)
                ) &&
                (cariId > 0 ? a.MusteriId == cariId : true) &&
                a.Tarih <= tarih2 &&
                a.Tarih >= tarih1 &&
                (durum == null || durum == false ? (a.Durum == null || a.Durum == 0) : true)
            ).ToList();
        }
    }
}
