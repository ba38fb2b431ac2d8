/*
 * Lists cost detail lines by product code or description, optionally limited to one Mid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ManagementBusiness.Repository;
using ManagementDataAccess.Models;
namespace ManagementBusiness.Business.Views
{
    public class BllValvonixCostDetail : Repository<ValvonixCostDetail>
    { 
        /// <summary>
        /// Mid of 0 or less turns off the header filter. Otherwise only lines with that Mid are
        /// returned, after the same lowered text match.
        /// </summary>
        public List<ValvonixCostDetail> Listele(string aranan,int Mid)
        {
            aranan = aranan.ToLower(); 
            return GetAll(a =>
            (string.IsNullOrEmpty(aranan) || (a.UrunKodu ?? "").ToLower().Contains(aranan) ||
            (a.UrunAciklamasi ?? "").ToLower().Contains(aranan)) 
            
            && (Mid > 0 ? a.Mid == Mid : true)

            ).ToList();

     
        } 
    }
}
