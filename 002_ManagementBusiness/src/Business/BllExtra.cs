/*
 * Add-or-update, text search and delete for DvExtra records through the inherited Repository, with
 * Id deciding between insert and update.
 */
using ManagementBusiness.Repository;
using ManagementDataAccess.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ManagementBusiness.Business
{
    public class BllExtra : Repository<DvExtra>
    {
        /// <summary>
        /// A positive Id updates and zero or below inserts; the same object is returned either way.
        /// </summary>
        public object EkstraEkle(DvExtra detay)
        {
            if (detay.Id > 0)
            {              
                Update(detay);
            }
            else
            {
              
                Add(detay);
            }
            return detay;
        }
         public List<DvExtra> Listele(string aranan)
        {
            aranan = aranan?.ToLower();
            // A null or empty search returns every row; otherwise Aciklama or Durum must contain
            // it, case-insensitively, with nulls read as empty.
            return GetAll(a => string.IsNullOrEmpty(aranan) || ((a.Aciklama??"").ToLower().Contains(aranan) || (a.Durum??"").ToLower().Contains(aranan))).ToList();
        }
        public object Sil(int logicalref)
        {
            var kayit = GetAll().FirstOrDefault(d => d.Id == logicalref);
            if (kayit != null)
            {          
                Delete(kayit);
                return kayit;
            }
            return null;
        }
    }
}
