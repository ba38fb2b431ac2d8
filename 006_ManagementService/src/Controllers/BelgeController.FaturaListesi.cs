/*
 * Handles a POST that lists invoices: it reads loosely typed filter fields from the JSON body,
 * fills in current-year date bounds when they are missing, and passes everything to the
 * business-layer invoice listing, returning the list inside the controller's result object.
 */
namespace ManagementService.Controllers
{
    using System;
    using Microsoft.AspNetCore.Mvc;
    using ManagementBusiness.Business.Views;

    public partial class BelgeController : Base.TBaseController
    {
        [HttpPost("FaturaListesi")]
        public IActionResult FaturaListesi([FromBody] dynamic filtre)
        {
            string aranan = (string)filtre.aranan;
            string clCyphcode = filtre.clCyphcode;
            string clSpecode = filtre.clSpecode;
            // When no dates are sent, the range is the whole current year, from 1 January 00:00:00
            // to 31 December 23:59:59.
            DateTime tarih1 = filtre?.tarih1 == null ? new DateTime(DateTime.Now.Year, 1, 1) : (DateTime)filtre.tarih1;
            DateTime tarih2 = filtre?.tarih2 == null ? new DateTime(DateTime.Now.Year, 12, 31, 23, 59, 59) : (DateTime)filtre.tarih2;
            string personelAdi = filtre.personelAdi == null ? null : (string)filtre.personelAdi;
            // A missing cariId stays a null int? instead of failing the cast.
            int? cariId = filtre.cariId == null ? default(int?) : (int?)filtre.cariId;
            // The listing is stored on the result object and returned with HTTP 200.
            result.ResultObject = new BllValvonixInvoice().Listele(aranan, tarih1, tarih2, clCyphcode, clSpecode, personelAdi, -1, cariId);
            return Ok(result);
        }
    }
}
