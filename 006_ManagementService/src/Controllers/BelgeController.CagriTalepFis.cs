/*
 * HTTP POST endpoints for the BelgeController partial class. Each one reads filter values or a
 * model from the JSON body and passes them to a business-layer class that lists call records,
 * fetches one call by id, adds a call detail, or lists request slips. The list and fetch endpoints
 * put their output into the inherited result object's ResultObject and return it with Ok. The
 * detail endpoint builds its own anonymous success or failure response.
 */
using ManagementBusiness.Business;
using ManagementBusiness.Business.Views;
using ManagementDataAccess.Models;
using ManagementService.Controllers.Base;
using Microsoft.AspNetCore.Mvc;
using System;

namespace ManagementService.Controllers
{
    public partial class BelgeController : TBaseController
    {
        [HttpPost("CagriKayitlariListele")]
        public IActionResult CagriKayitlariListele([FromBody] dynamic filtre)
        {


            // These values are bound at runtime from the dynamic body, and no defaults are
            // supplied here for missing dates, unlike TalepFisListesi.
            int cariId = filtre.cariId;
            string aranan = filtre.aranan;

            DateTime tarih1 = filtre.tarih1;
            DateTime tarih2 = filtre.tarih2;
            // When the body omits durum or sends null, the status filter is passed to Listele as
            // null.
            bool? durum = filtre.durum != null ? (bool?)filtre.durum : null;
            result.ResultObject = new ManagementBusiness.Business.Views.BllValvonixCagrilar().Listele(aranan, cariId, tarih1, tarih2, durum);

            return Ok(result);
        }

        [HttpPost("CagriKayitDetayEkle")]
        public IActionResult CagriKayitDetayEkle([FromBody] UzakDestekDetay model)
        {

            // Model boş mu kontrol et
            if (model == null || model.Id <= 0)
            {
                return BadRequest(new
                {
                    success = false,
                    message = "Geçersiz veri. Lütfen doğru bilgileri gönderin."
                });
            }
            // This local dynamic result hides the inherited result member within this method only.
            dynamic result = new ManagementBusiness.Business.BllCagrilar().CagriDetayEkle(
                model.Id,       // Çağrı ID
                model.TalepDetay,
                model.MusteriId,
                model.IlgiliId,
                model.durum,
                model.talepSonuc
            );

            // A null return from CagriDetayEkle is reported as 404 with a not-found message.
            if (result != null)
            {
                return Ok(new
                {
                    success = true,
                    data = (object)result
                });
            }
            else
            {
                return NotFound(new
                {
                    success = false,
                    message = "Kayıt bulunamadı."
                });
            }
        }
        [HttpPost("CagriGetirId")]
        public IActionResult CagriGetirId([FromBody] dynamic filtre)
        {


            int id = filtre.id;

            // The call is looked up by matching Logicalref to the id from the body.
            result.ResultObject = new BllValvonixCagrilar().GetSingle(q => q.Logicalref == id);

            return Ok(result);
        }
        [HttpPost("TalepFisListesi")]
        public IActionResult TalepFisListesi([FromBody] dynamic filtre)
        {


            string aranan = filtre.aranan;

            // Eğer tarihler null ise varsayılan değer ata
            DateTime tarih1 = filtre?.tarih1 != null
                ? (DateTime)filtre.tarih1
                : new DateTime(DateTime.Now.Year, 1, 1);   // yılın başı

            // Together with the tarih1 default, a body containing only aranan lists from January 1
            // to December 31 23:59:59 of the current year.
            DateTime tarih2 = filtre?.tarih2 != null
                ? (DateTime)filtre.tarih2
                : new DateTime(DateTime.Now.Year, 12, 31, 23, 59, 59); // yılın sonu

            result.ResultObject = new ManagementBusiness.Business.BllTalepFis().Listele(aranan, tarih1, tarih2);

            return Ok(result);
        }
    }
}
