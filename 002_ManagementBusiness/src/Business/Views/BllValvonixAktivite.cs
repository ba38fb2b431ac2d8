/*
 * Lists activity rows of customer-product relations by description text and by owning record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ManagementBusiness.Repository;
using ManagementDataAccess.Models;
namespace ManagementBusiness.Business.Views
{
    public class BllValvonixAktivite : Repository<ValvonixMusteriUrunIliskisiAktiviteler>
    { 
        /// <summary>
        /// fisId is compared with MusteriUrunId and is ignored at 0 or below. aranan must be
        /// non-null, and an empty one skips the description search.
        /// </summary>
        public List<ValvonixMusteriUrunIliskisiAktiviteler> Listele(string aranan, int fisId = -1)
        {
            aranan = aranan.ToLower(); 
            return GetAll(a =>
            (string.IsNullOrEmpty(aranan) || (a.Aciklama ?? "").ToLower().Contains(aranan)) 

            && (fisId > 0 ? a.MusteriUrunId == fisId : true)
            ); 
 
        } 

    }
}
