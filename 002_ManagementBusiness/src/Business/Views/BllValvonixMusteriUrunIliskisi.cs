/*
 * Lists customer-product relations whose end date falls within a required window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ManagementBusiness.Repository;
using ManagementDataAccess.Models;
namespace ManagementBusiness.Business.Views
{
    public class BllValvonixMusteriUrunIliskisi : Repository<ValvonixMusteriUrunIliskisi>
    {
        /// <summary>
        /// tarih1 and tarih2 have no defaults and bound BitisTarihi inclusively. aktiflik true
        /// keeps rows whose Durumu is true, the reverse of the fault and maintenance lists. cariId
        /// of 0 or less searches all accounts, and aranan must not be null.
        /// </summary>
        public List<ValvonixMusteriUrunIliskisi> Listele(string aranan,int cariId,DateTime tarih1,DateTime tarih2,bool aktiflik)
        { 
            aranan = aranan.ToLower(); 
            return GetAll(a =>
            (
            string.IsNullOrEmpty(aranan) || (a.UrunKodu ?? "").ToLower().Contains(aranan) ||
            (a.CariAdi ?? "").ToLower().Contains(aranan) || (a.UrunAdi ?? "").ToLower().Contains(aranan) || (a.Aciklama ?? "").ToLower().Contains(aranan) 
            )
            && (cariId > 0 ? a.CariId == cariId : true)
            && (a.BitisTarihi <= tarih2 && a.BitisTarihi >= tarih1)
            && (aktiflik ? a.Durumu == true : true)
            ).ToList();
        }
    }
}
