/*
 * Reads order-list filters from a dynamic JSON body, defaults any missing date bound to the
 * current calendar year, and passes everything to Listele, returning its output in result with
 * HTTP 200.
 */
using ManagementBusiness.Business.Views;
using ManagementService.Controllers.Base;
using Microsoft.AspNetCore.Mvc;

namespace ManagementService.Controllers
{
    public partial class BelgeController : TBaseController
    {
        /// <summary>
        /// Sipariş listesini getirir
        /// </summary>
        /// <param name="filtre">Filtre parametreleri</param>
        /// <remarks>
        /// Parametreler:
        /// * aranan
        /// * clCyphcode
        /// * clSpecode
        /// * tarih1
        /// * tarih2
        /// * personelAdi
        /// * cariId
        /// </remarks>
        [HttpPost("SiparisListesi")]
        public IActionResult SiparisListesi([FromBody] dynamic filtre)
        {
            string aranan = (string)filtre.aranan;
            string clCyphcode = filtre.clCyphcode;
            string clSpecode = filtre.clSpecode;
            // A missing start date becomes midnight on January 1 of the server's current local
            // year.
            DateTime tarih1 = filtre?.tarih1 != null ? (DateTime)filtre.tarih1 : new DateTime(DateTime.Now.Year, 1, 1);
            // A missing end date becomes 23:59:59 on December 31, which covers the whole last day.
            // Each bound defaults on its own.
            DateTime tarih2 = filtre?.tarih2 != null ? (DateTime)filtre.tarih2 : new DateTime(DateTime.Now.Year, 12, 31, 23, 59, 59);
            string personelAdi = filtre.personelAdi != null ? (string)filtre.personelAdi : null;
            // An absent cariId stays null, not zero, when it is passed to Listele.
            int? cariId = filtre.cariId != null ? (int?)filtre.cariId : null;

            result.ResultObject = new BllValvonixOrfiche().Listele(aranan, tarih1, tarih2, clCyphcode, clSpecode, personelAdi, cariId);
            return Ok(result);
        }
    }
}
