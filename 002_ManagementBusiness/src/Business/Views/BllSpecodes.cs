/*
 * Searches special code definitions by a lowered term against Definition or Specode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ManagementBusiness.Repository;
using ManagementDataAccess.Models;
namespace ManagementBusiness.Business.Views
{
    public class BllSpecodes : Repository<LgSpecode>
    {
        /// <summary>
        /// aranan must be non-null, since it is lowered directly. An empty term returns every row,
        /// with no filter and no cap.
        /// </summary>
        public List<LgSpecode> Listele(string aranan)
        {
            aranan = aranan.ToLower();
            return GetAll(a =>
            (string.IsNullOrEmpty(aranan) || (a.Definition ?? "").ToLower().Contains(aranan) ||
            (a.Specode ?? "").ToLower().Contains(aranan)) 

            ).ToList();

     
        } 
  
    }
}
