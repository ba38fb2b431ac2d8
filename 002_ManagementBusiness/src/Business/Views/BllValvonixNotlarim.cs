/*
 * Lists notes by account name or description text, optionally per user and per account.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ManagementBusiness.Repository;
using ManagementDataAccess.Models;
namespace ManagementBusiness.Business.Views
{
    public class BllValvonixNotlarim : Repository<ValvonixNotlarim>
    {
        /// <summary>
        /// kullaniciId and cariId each filter only when above zero, so passing 0 for both returns
        /// every user's notes that match the text. aranan must be non-null.
        /// </summary>
        public List<ValvonixNotlarim> Listele(string aranan,int kullaniciId,int cariId)
        {
            aranan = aranan.ToLower(); 
            return GetAll(a =>
            (string.IsNullOrEmpty(aranan) || (a.CariAdi ?? "").ToLower().Contains(aranan) ||
            (a.Aciklama ?? "").ToLower().Contains(aranan))
            && (kullaniciId > 0 ? a.KullaniciId == kullaniciId : true)
            && (cariId > 0 ? a.CariId == cariId : true)

            ).ToList();

     
        } 
    }
}
