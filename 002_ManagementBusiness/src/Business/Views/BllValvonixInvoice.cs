/*
 * Lists invoices in a date range, with optional text, customer code, salesperson, account and slip
 * filters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ManagementBusiness.Repository;
using ManagementDataAccess.Models;
namespace ManagementBusiness.Business.Views
{
    public class BllValvonixInvoice : Repository<ValvonixInvoice>
    {
        /// <summary>
        /// cariId and fisId are off when null or -1, and any other value, 0 included, must equal
        /// Clientref or Logicalref. clcyphcode and Clspecode match as lowered substrings, and the
        /// text term searches Definition and Ficheno.
        /// </summary>
        public List<ValvonixInvoice> Listele(string aranan, DateTime? tarih1 = null,DateTime? tarih2 = null,string clcyphcode = null,
            string Clspecode = null,string? personelAdi = null,int? fisId = null,int? cariId = null)
        {
            aranan = aranan?.ToLower();
            clcyphcode = clcyphcode?.ToLower();
            Clspecode = Clspecode?.ToLower();
            // When bounds are missing, the range covers the current calendar year, from its first
            // midnight to 23:59:59 on its last day, with both bounds inclusive.
            tarih1 ??= new DateTime(DateTime.Now.Year, 1, 1);
            tarih2 ??= new DateTime(DateTime.Now.Year, 12, 31, 23, 59, 59);
            // personelAdi is trimmed and lowered, then must equal SatisElemani exactly. An input
            // of only spaces trims to empty and skips the filter.
            personelAdi = personelAdi?.Trim().ToLower();
            return GetAll(a =>
            (string.IsNullOrEmpty(aranan) || (a.Definition ?? "").ToLower().Contains(aranan) ||
            (a.Ficheno ?? "").ToLower().Contains(aranan))
            && (string.IsNullOrEmpty(clcyphcode) || (a.Clcyphcode ?? "").ToLower().Contains(clcyphcode))
            && (string.IsNullOrEmpty(Clspecode) || (a.Clspecode ?? "").ToLower().Contains(Clspecode))
            && ( a.Date <= tarih2 && a.Date >= tarih1 )
            && (string.IsNullOrEmpty(personelAdi) || a.SatisElemani == personelAdi)

            && (cariId == null || cariId == -1 || a.Clientref == cariId)
            && (fisId == null || fisId == -1 || a.Logicalref == fisId)


            ).ToList();

        }
    }
}
