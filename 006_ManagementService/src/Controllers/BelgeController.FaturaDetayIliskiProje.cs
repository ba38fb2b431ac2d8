/*
 * Exposes four POST endpoints that read fields from a dynamic JSON body, pass them to
 * business-layer listing or lookup classes and return the results. FaturaDetaylari,
 * MusteriIliskiListele and ProjeGetirId store their output in the controller's shared result field
 * and return it with Ok. FaturaVeDetaylari instead builds its own response: it fetches invoices,
 * runs one line-item query per invoice, and turns any exception into a BadRequest.
 */
using System;
using ManagementBusiness.Business;
using ManagementBusiness.Business.Views;
using ManagementDataAccess.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using ManagementService.Controllers.Base;
using System.Collections.Generic;
using static System.Net.WebRequestMethods;
using File = System.IO.File;
using Path = System.IO.Path;
using Microsoft.AspNetCore.Hosting;

namespace ManagementService.Controllers
{
    public partial class BelgeController : TBaseController
    {
        [HttpPost("FaturaDetaylari")]
        public IActionResult FaturaDetaylari([FromBody] dynamic filtre)
        {
            // With no try block, a missing or non-numeric fisId makes the dynamic cast fail and
            // the request ends in an exception.
            int fisId = (int)filtre.fisId;
            string aranan = filtre.aranan ?? "";
            // When a bound is absent, the range defaults to the whole current year, from January 1
            // at midnight to December 31 at 23:59:59.
            DateTime tarih1 = filtre?.tarih1 != null ? (DateTime)filtre.tarih1 : new DateTime(DateTime.Now.Year, 1, 1);
            DateTime tarih2 = filtre?.tarih2 != null ? (DateTime)filtre.tarih2 : new DateTime(DateTime.Now.Year, 12, 31, 23, 59, 59);

            // Arguments are positional. Only packId and siparisId are labelled; the other -1
            // values are passed unchanged.
            result.ResultObject = new BllValvonixStline().Listele(
                aranan,
                -1,
                fisId,
                -1,
                /*packId*/ -1,
                /*siparisId*/ -1,
                tarih1,
                tarih2

            );

            return Ok(result);
        }
        [HttpPost("FaturaVeDetaylari")]
        public IActionResult FaturaVeDetaylari([FromBody] dynamic filtre)
        {
            try
            {
                int faturaId = (int)filtre.faturaId;
                string aranan = filtre.aranan ?? "";

                // Faturaları liste olarak alıyoruz
                List<ValvonixInvoice> faturaListesi = new BllValvonixInvoice().Listele(aranan, null, null, null, null, null, faturaId, null);

                List<object> faturaVeDetaylar = new List<object>();

                foreach (var fatura in faturaListesi)
                {
                    int logicalRef = fatura.Logicalref; // Faturanın Logicalref'i
                    // The invoice's Logicalref goes into the same argument slot that fisId fills
                    // in FaturaDetaylari. The dates are null here rather than defaulted, and this
                    // runs one query per invoice.
                    var detaylar = new BllValvonixStline().Listele("", -1, logicalRef, -1, null, null, null, null);
                    var faturaDetayObj = new
                    {
                        fatura = fatura,
                        detaylar = detaylar
                    };

                    faturaVeDetaylar.Add(faturaDetayObj);
                }

                return Ok(new
                {
                    success = true,
                    message = "Fatura ve detayları başarıyla getirildi.",
                    data = faturaVeDetaylar
                });
            }
            catch (Exception ex)
            {
                // Every failure, including a bad faturaId cast, becomes a 400 response carrying
                // the exception message.
                return BadRequest(new
                {
                    success = false,
                    message = "Bir hata oluştu.",
                    error = ex.Message
                });
            }
        
        }
        /// <summary>
        /// Müşteri ile Ürün arasındaki ilişki tablosunu Listeler.
        /// </summary>
        [HttpPost("MusteriIliskiListele")]
        public IActionResult MusteriIliskiListele([FromBody] dynamic filtre)
        {
            // Unlike FaturaDetaylari, every field here is required with no default. A missing
            // cariId, date or aktiflik fails its cast, while a missing aranan casts to a null
            // string.
            int cariId = (int)filtre.cariId;
            string aranan = (string)filtre.aranan;
            DateTime tarih1 = (DateTime)filtre.tarih1;
            DateTime tarih2 = (DateTime)filtre.tarih2;
            bool aktiflik = (bool)filtre.aktiflik;
            result.ResultObject = new BllValvonixMusteriUrunIliskisi().Listele(
                aranan,
                cariId,
                tarih1,
                tarih2,
                aktiflik
                );
            return Ok(result); 
        }
        [HttpPost("ProjeGetirId")]
        public IActionResult ProjeGetirId([FromBody] dynamic filtre)
        {
            int id = (int)filtre.id;
            // Looks up the project by a predicate matching Logicalref against the requested id.
            result.ResultObject = new BllProject().GetSingle(a => a.Logicalref == id);
            return Ok(result);
        }
       
    }
}
