/*
 * Serves a POST endpoint that reads list filters from a loosely typed JSON body and fills in
 * missing values. It then passes them in a fixed order to BllValvonixTeklif().Listele and returns
 * its output inside the shared result object.
 */
using ManagementBusiness.Business.Views;
using ManagementCore;
using ManagementService.Controllers.Base;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using JsonIgnoreAttribute = Newtonsoft.Json.JsonIgnoreAttribute;

namespace ManagementService.Controllers
{
    public partial class BelgeController : TBaseController
    {
        #region Evrak    
        [HttpPost("TeklifListesi")]
        public IActionResult TeklifListesi([FromBody] dynamic filtre)
        {
            string aranan = filtre.aranan;
            string clKod = filtre.clCyphcode;
            string clSpecode = filtre.clSpecode;
            // When a bound is absent, the range defaults to the current calendar year, from
            // January 1 00:00 to December 31 23:59:59.
            DateTime tarih1 = (filtre?.tarih1 != null) ? (DateTime)filtre.tarih1 : new DateTime(DateTime.Now.Year, 1, 1);
            DateTime tarih2 = (filtre?.tarih2 != null) ? (DateTime)filtre.tarih2 : new DateTime(DateTime.Now.Year, 12, 31, 23, 59, 59);
            // Each optional filter stays null when absent.
            string personel_Adi = (filtre.personelAdi != null) ? (string)filtre.personelAdi : null;
            int? cari_Id = (filtre.cariId != null) ? (int?)filtre.cariId : null;
            int? revision = (filtre.revision != null) ? (int?)filtre.revision : null;
            string revisioncode = (filtre.revisioncode != null) ? (string)filtre.revisioncode : null;
            bool? kapandi = (filtre.kapandi != null) ? (bool?)filtre.kapandi : null;
            // Listele takes positional arguments, so their order must match its signature; the
            // seventh one is always null here.
            result.ResultObject = new BllValvonixTeklif().Listele(aranan, tarih1, tarih2, clKod, clSpecode, personel_Adi, null, cari_Id, revision, revisioncode, kapandi);
            return Ok(result);
        }
        #endregion

    }


}
