/*
 * Manages person records tied to customers through the inherited repository methods. They are
 * saved by Id, with a positive Id updating and any other value inserting. They are listed with an
 * optional text search, customer filter and active filter, and deleted by Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ManagementDataAccess.Models;
using ManagementBusiness.Repository;
namespace ManagementBusiness.Business
{
    public class BllKisiler : Repository<DvKisiler>
    {
        public object KisiEkleGuncelle(DvKisiler detay)
        {
            if (detay.Id > 0)
                Update(detay);
            else
                Add(detay);

            return detay;
        }
        /// <summary>
        /// An empty or null term skips the text test; otherwise it matches a lowercase substring of
        /// name, description, phone or mail, with null fields treated as empty. cariId of 0 or less
        /// ignores the customer. aktiflik false applies no status filter at all. Example:
        /// Listele("ali", 0, false) returns every person whose name, description, phone or mail
        /// contains "ali".
        /// </summary>
        public List<DvKisiler> Listele(string aranan,int cariId,bool aktiflik)
        {

            aranan = aranan?.ToLower();
            return GetAll(a =>
      (string.IsNullOrEmpty(aranan) ||
      ((a.AdSoyad ?? "").ToLower().Contains(aranan) ||
        (a.Aciklama ?? "").ToLower().Contains(aranan) ||
       (a.Telefon ?? "").ToLower().Contains(aranan) ||
       (a.Mail ?? "").ToLower().Contains(aranan)))
      && (cariId > 0 ? a.MusteriId == cariId : true)
      && (aktiflik ? a.Durum == true : true));
        }

        /// <summary>
        /// Returns the deleted person, or null when no record has that Id.
        /// </summary>
        public object KisiSil(int logicalref)
        {
            var kayit = GetAll().FirstOrDefault(d => d.Id == logicalref);
            if (kayit != null)
            {
                Delete(kayit);
                return kayit;
            }
            return null;
        }
    }
}
