/*
 * Looks up account card details by code or name text, optionally narrowed to one record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ManagementBusiness.Repository;
using ManagementDataAccess.Models;
namespace ManagementBusiness.Business.Views
{
    public class BllValvonixClcardDetail : Repository<ValvonixClcardDetail>
    {
        /// <summary>
        /// An Id of 0 or less searches all records, while a positive Id matches Logicalref and is
        /// still subject to the text term. aranan must be non-null.
        /// </summary>
        public List<ValvonixClcardDetail> Listele(string aranan, int Id)
        {
            aranan = aranan.ToLower(); 
            return GetAll(a =>
            (string.IsNullOrEmpty(aranan) || (a.Code ?? "").ToLower().Contains(aranan) ||
            (a.Name ?? "").ToLower().Contains(aranan) ) 

            && (Id > 0 ? a.Logicalref == Id : true)

            ).ToList();

     
        } 
    }
}
