/*
 * Fetches cost rows for quick production by exact barcode, up to 100.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ManagementBusiness.Repository;
using ManagementDataAccess.Models;
namespace ManagementBusiness.Business.Views
{
    public class BllValvonixHizliUretim : Repository<ValvonixCost>
    {
        /// <summary>
        /// Only Barcode is compared, and its lowered value must equal the term. An empty term
        /// returns a new empty list at once, and a null one throws at ToLower.
        /// </summary>
        public List<ValvonixCost> HizliUretimGetir(string aranan)
        {
            aranan = aranan.ToLower();

            if (string.IsNullOrEmpty(aranan))
            {
                return new List<ValvonixCost>();
            }

            return GetAll(
                a => (string.IsNullOrEmpty(aranan) || (a.Barcode ?? "").ToLower() == aranan)
              
                ).Take(100).ToList();
        }
    }
}
