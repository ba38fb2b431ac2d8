/*
 * Lists agenda entries filtered by free text, by a calendar day and by a user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ManagementBusiness.Repository;
using ManagementDataAccess.Models;
namespace ManagementBusiness.Business.Views
{
    public class BllValvonixAjanda : Repository<ValvonixAjanda>
    {
        /// <summary>
        /// The term is searched in subject, user name, description and account name. A given tarih
        /// matches on the date part only, so a value at 15:00 selects every entry of that day and
        /// drops entries with no Tarih. kullaniciId of 0 or less turns off the user filter.
        /// </summary>
        public List<ValvonixAjanda> Listele(string aranan, DateTime? tarih, int kullaniciId)
        {
            aranan = aranan?.ToLower();
            return GetAll(a =>
            (string.IsNullOrEmpty(aranan) || (a.Konu ?? "").ToLower().Contains(aranan) ||
            (a.KullaniciAdi ?? "").ToLower().Contains(aranan) || (a.Aciklama ?? "").ToLower().Contains(aranan) ||
            (a.CariAdi ?? "").ToLower().Contains(aranan)) 
            && (tarih == null || (a.Tarih.HasValue && a.Tarih.Value.Date == tarih.Value.Date))
            && (kullaniciId > 0 ? a.Kullanici == kullaniciId : true)

            ).ToList();

        }
    }
}
