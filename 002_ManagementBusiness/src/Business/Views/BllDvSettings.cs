/*
 * Searches DvSettings rows by text inside AyarlarJson and saves one row, updating when its Id is
 * positive and adding otherwise.
 */
using ManagementDataAccess.Models;
using System.Linq;

namespace ManagementBusiness.Business.Views
{
    public class BllDvSettings : ManagementBusiness.Repository.Repository<DvSettings>
    {
        public List<DvSettings> Listele(string aranan)
        {
            aranan = aranan.ToLower();
            // The match is a plain substring test on the raw JSON text, so text in keys and in
            // values both match.
            return GetAll(a =>
                    string.IsNullOrEmpty(aranan) ||
                    (a.AyarlarJson ?? "").ToLower().Contains(aranan)
                ).ToList();
        }
        public object AyarEkleGuncelle(DvSettings detay)
        {

            if (detay.Id > 0)
            {
                Update(detay);
            }
            else
            {
                Add(detay);
            }

            return detay;
        }
    }
}
