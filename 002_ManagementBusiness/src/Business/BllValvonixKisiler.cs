/*
 * Searches ignoring case across AdSoyad, Aciklama, Telefon, ClCode, ClName and Mail, and an empty
 * search matches all. A positive cariId limits results to that MusteriId. aktiflik true keeps only
 * rows whose Durum is true.
 */
using ManagementBusiness.Repository;
using ManagementDataAccess.Models;

namespace ManagementBusiness.Business;

public class BllValvonixKisiler : Repository<ValvonixKisiler>
{
    public List<ValvonixKisiler> Listele(string aranan, int cariId, bool aktiflik)
    {
        aranan = aranan?.ToLower();
        return GetAll(a =>
        (string.IsNullOrEmpty(aranan) ||
        (a.AdSoyad ?? "").ToLower().Contains(aranan) ||
        (a.Aciklama ?? "").ToLower().Contains(aranan) ||
        (a.Telefon ?? "").ToLower().Contains(aranan) ||
        (a.ClCode ?? "").ToLower().Contains(aranan) ||
        (a.ClName ?? "").ToLower().Contains(aranan) ||
        (a.Mail ?? "").ToLower().Contains(aranan))
        && (cariId > 0 ? a.MusteriId == cariId : true)
        && (aktiflik ? a.Durum == true : true)
        );
    }
}
