/*
 * Searches cost rows by code, name or barcode and returns at most 150.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ManagementBusiness.Repository;
using ManagementDataAccess.Models;
namespace ManagementBusiness.Business.Views
{
    public class BllValvonixCost : Repository<ValvonixCost>
    { 
        /// <summary>
        /// An empty term returns the first 150 rows in whatever order GetAll yields them. aranan
        /// must not be null, as it is lowered directly.
        /// </summary>
        public List<ValvonixCost> Listele(string aranan) 
        {
            aranan = aranan.ToLower();  
            return GetAll(a =>
            (string.IsNullOrEmpty(aranan) || (a.Code ?? "").ToLower().Contains(aranan) ||
            (a.Name ?? "").ToLower().Contains(aranan) || (a.Barcode ?? "").ToLower().Contains(aranan)) 
            ).Take(150).ToList();
   
        } 

    }
}
