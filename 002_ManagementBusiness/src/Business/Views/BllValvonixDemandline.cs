/*
 * Lists demand lines by product name, product code, slip number or definition, optionally for one
 * slip.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ManagementBusiness.Repository;
using ManagementDataAccess.Models;
namespace ManagementBusiness.Business.Views
{
    public class BllValvonixDemandline : Repository<ValvonixDemandline>
    {
        /// <summary>
        /// The default empty aranan returns all lines, while an explicit null throws at ToLower.
        /// fisId above zero matches Logicalref, and the default -1 leaves this filter off.
        /// </summary>
        public List<ValvonixDemandline> Listele(string aranan = "",int fisId = -1)
        {
            aranan = aranan.ToLower();
            return GetAll(a =>
            (string.IsNullOrEmpty(aranan) || (a.UrunAdi ?? "").ToLower().Contains(aranan) 
            || (a.UrunKodu ?? "").ToLower().Contains(aranan) || (a.Ficheno ?? "").ToLower().Contains(aranan)  
            || (a.Definition ?? "").ToLower().Contains(aranan) ) 
            && (fisId > 0 ? a.Logicalref == fisId : true)
            ); 
        } 
    }
}
