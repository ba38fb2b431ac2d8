/*
 * Lists ValvonixUzakDestek rows matching search text over several name and description fields, an
 * optional id, an inclusive date range and a status flag.
 */
using ManagementDataAccess.Models;
using System.Linq;

namespace ManagementBusiness.Business.Views
{
    public class BllValvonixUzakDestek : ManagementBusiness.Repository.Repository<ValvonixUzakDestek>
    {
        public List<ValvonixUzakDestek> Listele(string aranan, int cariId, DateTime tarih1, DateTime tarih2, bool? durum = null)
        {
            // aranan must not be null, because ToLower throws on it.
            aranan = aranan.ToLower();
            // cariId is matched against Logicalref, and zero or less skips that test; durum null
            // or false keeps only rows with Durum null or 0.
            return GetAll(a =>
                (
                    string.IsNullOrEmpty(aranan) ||
                    (a.MusteriAdi ?? "").ToLower().Contains(aranan) ||
                    (a.Aciklama ?? "").ToLower().Contains(aranan) ||
                    (a.DestekVerilenUrun ?? "").ToLower().Contains(aranan) ||
                    (a.BaglantiAciklamasi1 ?? "").ToLower().Contains(aranan) ||
                    (a.BaglananPersonel ?? "").ToLower().Contains(aranan)  ||
                    (a.BaglantiAciklamasi1 ?? "").ToLower().Contains(aranan) ||
                    (a.BaglantiAciklamasi ?? "").ToLower().Contains(aranan)
                ) &&
                (cariId > 0 ? a.Logicalref == cariId : true) &&
                a.Tarih <= tarih2 &&
                a.Tarih >= tarih1 &&
                (durum == null || durum == false ? (a.Durum == null || a.Durum == 0) : true)
            ).ToList();
        }
    }
}
