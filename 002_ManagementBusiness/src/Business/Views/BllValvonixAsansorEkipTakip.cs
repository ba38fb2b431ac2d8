/*
 * Lists team-tracking rows whose Müşteri column contains the lowered search term.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ManagementBusiness.Repository;
using ManagementDataAccess.Models;
namespace ManagementBusiness.Business.Views
{
    public class BllValvonixAsansorEkipTakip : Repository<ValvonixAsansorEkipTakip>
    { 
        /// <summary>
        /// An empty term returns all rows, while a null one throws at ToLower before any query
        /// runs.
        /// </summary>
        public List<ValvonixAsansorEkipTakip> Listele(string aranan)
        {
            aranan = aranan.ToLower(); 
            return GetAll(a =>
            (string.IsNullOrEmpty(aranan) || (a.Müşteri ?? "").ToLower().Contains(aranan)) 
            ).ToList(); 
 
        } 
    }
}
