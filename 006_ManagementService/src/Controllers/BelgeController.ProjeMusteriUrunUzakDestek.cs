/*
 * Exposes POST endpoints that list projects, add, update or delete customer–product links, list
 * remote-support records and add remote-support detail. Each action reads the JSON body, creates a
 * new business-layer object for that call and passes the values straight to it. All but the detail
 * endpoint put the business result into the inherited result object's ResultObject and return it
 * with status 200. The detail endpoint instead answers with its own anonymous object carrying a
 * success flag.
 */
using ManagementBusiness.Business;
using ManagementBusiness.Business.Views;
using ManagementDataAccess;
using ManagementDataAccess.Models;
using ManagementService.Controllers.Base;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Internal;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;

namespace ManagementService.Controllers
{
    public partial class BelgeController : TBaseController
    {
        #region Valvonix Project
        [HttpPost("ProjeListele")]
        public IActionResult ProjeListele([FromBody] dynamic filtre)
        {
            // The body is dynamic, so the search text is read by property name and cast; no other
            // field of the body is used here.
            string aranan = (string)filtre.aranan;
            var list = new BllValvonixProject().Listele(aranan);

            result.ResultObject = list;
            return Ok(result);
        }
        #endregion
        #region Müşteri İşlemleri

        [HttpPost("MusteriUrunEkleGuncelle")]
        public IActionResult MusteriUrunEkleGuncelle([FromBody] DvMusteriUrunIliskisi detay)
        {
            // The same body type serves both adding and updating, and the whole object is handed
            // to the business method unchanged.
            var list = new BllMusteriUrunIliskisi().MusteriUrunEkleGuncelle(detay);

            result.ResultObject = list;
            return Ok(result);
        }

        [HttpPost("MusteriUrunSil")]
        public IActionResult MusteriUrunSil([FromBody] DvMusteriUrunIliskisi detay)
        {
            var list = new BllMusteriUrunIliskisi().MusteriUrunSil(detay);

            result.ResultObject = list;
            return Ok(result);
        }

        #endregion
        #region Uzak Destek İşlemleri

        [HttpPost("UzakDestekListele")]
        public IActionResult UzakDestekListele([FromBody] dynamic filtre)
        {
            int cariId = (int)filtre.cariId;
            string aranan = (string)filtre.aranan;
            DateTime tarih1 = (DateTime)filtre.tarih1;
            DateTime tarih2 = (DateTime)filtre.tarih2;
            // A missing or null durum is passed on as null instead of being cast, so only a
            // present value becomes true or false.
            bool? durum = filtre.durum != null ? (bool?)filtre.durum : null;
            var list = new BllValvonixUzakDestek().Listele(aranan, cariId, tarih1, tarih2, durum);

            result.ResultObject = list;
            return Ok(result);
        }

        [HttpPost("UzakDestekDetayEkle")]
        public IActionResult UzakDestekDetayEkle([FromBody] UzakDestekDetay model)
        {
            // Model null veya geçersizse BadRequest dön
            if (model == null || model.Id <= 0)
            {
                return BadRequest(new
                {
                    success = false,
                    message = "Geçersiz veri. Lütfen doğru bilgileri gönderin."
                });
            }

            // Only these six model fields reach the business call, and its return is held as
            // dynamic and checked only against null.
            dynamic rowID = new BllUzakDestek().UzakDestekDetay(
                model.Id,
                model.TalepDetay,
                model.MusteriId,
                model.IlgiliId,
                model.durum,
                model.talepSonuc
            );

            // A null return is reported as 404 with a fixed message, and any other value is echoed
            // back as id.
            if (rowID != null)
            {
                return Ok(new
                {
                    success = true,
                    id = rowID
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
        #endregion
    }
}
