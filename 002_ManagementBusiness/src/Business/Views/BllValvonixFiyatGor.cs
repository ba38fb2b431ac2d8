/*
 * Looks up price rows by exact barcode or product code and returns up to 100.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ManagementBusiness.Repository;
using ManagementDataAccess.Models;
namespace ManagementBusiness.Business.Views
{
    public class BllValvonixFiyatGor : Repository<ValvonixFiyatgor>
    {
        /// <summary>
        /// Unlike the search lists, the match here is full equality after both sides are lowered,
        /// so "ab" does not find "abc". An empty term returns an empty list without querying, and a
        /// null one throws at ToLower.
        /// </summary>
        public List<ValvonixFiyatgor> UrunGetir(string aranan)
        {
            aranan = aranan.ToLower();

            if (string.IsNullOrEmpty(aranan))
            {
                return new List<ValvonixFiyatgor>();
            }

            return GetAll(
                a => (string.IsNullOrEmpty(aranan) || (a.Barcode ?? "").ToLower() == aranan) 
                || (string.IsNullOrEmpty(aranan) || (a.UrunKodu ?? "").ToLower() == aranan)
                ).Take(100).ToList();
        }
    }
}
