/*
 * Lists approval-flow rows by order slip number or account definition text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ManagementBusiness.Repository;
using ManagementDataAccess.Models;
namespace ManagementBusiness.Business.Views
{
    public class BllValvonixOnayAkisi : Repository<ValvonixOnayAkisi>
    {
        /// <summary>
        /// fisId above zero limits rows to that Orflogicalref. Otherwise every slip matching the
        /// lowered term is returned, and a null term throws at ToLower.
        /// </summary>
        public List<ValvonixOnayAkisi> Listele(string aranan, int fisId)
        {
            aranan = aranan.ToLower();
            return GetAll(a =>
            (string.IsNullOrEmpty(aranan) || (a.Orfficheno ?? "").ToLower().Contains(aranan) ||
            (a.Cldefinition ?? "").ToLower().Contains(aranan))
            && (fisId > 0 ? a.Orflogicalref == fisId : true)
            ).ToList();
 
        }
    }
}
