/*
 * HTTP POST endpoints for notes, remote support, requests and their details, document approval,
 * stock counts, document numbering and production. Each action reads the request body, makes a new
 * business-layer object and makes one call on it. Most actions put the return value in the
 * inherited `result` object's ResultObject and answer 200 with that object. The remote-support and
 * request-status actions check their model first, answer 400 on bad input and return their own
 * anonymous objects instead of `result`.
 */
using ManagementBusiness;
using ManagementBusiness.Business;
using ManagementBusiness.Business.Views;
using ManagementDataAccess.Entities;
using ManagementDataAccess.Models;
using ManagementService.Classes;
using ManagementService.Controllers.Base;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using NReco.PdfGenerator;
using System;
using System.Collections.Generic;

namespace ManagementService.Controllers
{
    public partial class BelgeController : TBaseController
    {

        #region NotListesi
        [HttpPost("NotSil")]
        public IActionResult NotSil([FromBody] dynamic filtre)
        {
            // The dynamic body is read only for logicalref, and the assignment converts that value
            // to int when the action runs.
            int logicalref = filtre.logicalref;
            result.ResultObject = new BllNotlarim().NotSil(logicalref);
            return Ok(result);
        }
        [HttpPost("NotListele")]
        public IActionResult NotListele([FromBody] dynamic filtre)
        {
            string aranan = filtre.aranan;
            int kullaniciId = filtre.kullaniciId;
            int cariId = filtre.cariId;
            // The search text, user id and account id go to the business call in that order.
            result.ResultObject = new BllValvonixNotlarim().Listele(aranan, kullaniciId,cariId);
            return Ok(result);
        }
        #endregion

        #region Uzak Destek
        [HttpPost("UzakDestekIpGuncelle")]
        public IActionResult UzakDestekIpGuncelle([FromBody] DestekIpGuncelleModel model)
        {
            // Null or empty ip and a customer id of zero or less are rejected before any business
            // call is made.
            if (model == null || string.IsNullOrEmpty(model.ip) || model.MusteriId <= 0)
            {
                return BadRequest(new { success = false, message = "Geçersiz veri. Lütfen doğru bilgileri gönderin." });
            }

            var sonuc = new BllUzakDestek().UzakDestekIpGuncelle(model.ip, model.MusteriId);

            return Ok(new { data = sonuc });
        }
        [HttpPost("TalepEkleGuncelle")]
        public IActionResult TalepEkleGuncelle([FromBody] DvTalepler detay)
        {
            result.ResultObject = new BllTalep().TalepEkleGuncelle(detay);
            return Ok(result);
        }
        [HttpPost("TalepDetayEkleGuncelle")]
        public IActionResult TalepDetayEkleGuncelle([FromBody] DvTalepDetay detay)
        {
            result.ResultObject = new BllTalepDetay().TalepDetayEkleGuncelle(detay);
            return Ok(result);
        }
        [HttpPost("TalepDetayListele")]
        public IActionResult TalepDetayListele([FromBody] dynamic filtre)
        {
            int fisId = filtre.fisId;
            // The first argument is always an empty string, so the caller can only filter by
            // fisId.
            result.ResultObject = new BllTalepDetay().Listele("", fisId);
            return Ok(result);
        }

        [HttpPost("TalepDurumGuncelle")]
        public IActionResult TalepDurumGuncelle([FromBody] DestekDurumGuncelleModel model)
        {
            // Only null or empty id and a negative status are rejected, so zero is a valid status.
            // An id such as "12" passes as 12, but a non-numeric id passes this check and then
            // throws in Convert.ToInt32.
            if (model == null || string.IsNullOrEmpty(model.id) || model.durum < 0)
            {
                return BadRequest(new { success = false, message = "Geçersiz veri. Lütfen doğru bilgileri gönderin." });
            }

            var sonuc = new BllTalep().TalepDurumGuncelle(System.Convert.ToInt32(model.id), model.durum);

            // A null result from the business call becomes a 404, and any other value is returned
            // with success set to true.
            if (sonuc == null)
                return NotFound(new { success = false, message = "Talep bulunamadı veya güncellenemedi." });

            return Ok(new { success = true, data = sonuc });
        }

        [HttpPost("TalepKapanma")]
        public IActionResult TalepKapanma([FromBody] DestekDurumGuncelleModel model)
        {
            // Uses the same checks and 404 rule as TalepDurumGuncelle, but sends the request to
            // the closing call.
            if (model == null || string.IsNullOrEmpty(model.id) || model.durum < 0)
            {
                return BadRequest(new { success = false, message = "Geçersiz veri. Lütfen doğru bilgileri gönderin." });
            }

            var sonuc = new BllTalep().TalepKapatma(System.Convert.ToInt32(model.id), model.durum);

            if (sonuc == null)
                return NotFound(new { success = false, message = "Talep bulunamadı veya güncellenemedi." });

            return Ok(new { success = true, data = sonuc });
        }
        #endregion

        [HttpPost("FisOnaylama")]
        public IActionResult FisOnayla([FromBody] ManagementDataAccess.Models.LgApprove detay)
        {
            result.ResultObject = new BllApprove().FisOnayla(detay);
            return Ok(result);
        }

        [HttpPost("FisOnayKaldir")]
        public IActionResult FisOnayKaldir([FromBody] ManagementDataAccess.Models.LgApprove filtre)
        {
            // Only Logicalref is read from the posted approval model, and the other fields are
            // ignored.
            int fisId = filtre.Logicalref;
            result.ResultObject = new BllApprove().FisOnayKaldir(fisId);
            return Ok(result);
        }
        [HttpPost("OnayListele")]
        public IActionResult OnayListele([FromBody] dynamic filtre)
        {
            // The modnr field of the body is passed on as the document type filter.
            int fisTuru = filtre.modnr;
            result.ResultObject = new BllApproveListele().Listele("", fisTuru);
            return Ok(result);
        }
        
        [HttpPost("HizliSayimEkle")]
        public IActionResult HizliSayimEkle([FromBody] dynamic sayim)
        {
            // The counts arrive as a JSON string inside the body, not as a JSON array. If that
            // string deserializes to null, an empty list is passed on instead.
            string sayimlarJson = sayim.sayimlar;
            var sayims = JsonConvert.DeserializeObject<List<EntSayim>>(sayimlarJson) ?? new List<EntSayim>();
            result.ResultObject = new BllSayim().HizliSayimEkle(sayims);
            return Ok(result);
        }
        [HttpPost("FisNumarasiGetir")]
        public IActionResult FisNumarasiGetir([FromBody] EkBilgiler ekBilgiler)
        {
            // All four numbering inputs come straight from the posted model and are passed on
            // without checks.
            result.ResultObject = new BllNumaraSablonu().FisNoOlustur(ekBilgiler.mType,ekBilgiler.trCode, ekBilgiler.accepteInv, ekBilgiler.onEk);
            return Ok(result);
        }
        [HttpPost("SayimEkle")]
        public IActionResult SayimEkle([FromBody] dynamic requestBody)
        {
            // Unlike HizliSayimEkle, the sayimlar value is turned into text and parsed with no
            // fallback, so a null parse result goes to the business call as null.
            var sayimlar = JsonConvert.DeserializeObject<List<DvSayimOnay>>(requestBody.sayimlar.ToString());
            result.ResultObject = new BllSayimOnay().SayimEkle(sayimlar);
            return Ok(result);
        }
        [HttpPost("OnaylanmamisSayimlar")]
        public IActionResult OnaylanmamisSayimlar([FromBody] SayimFiltre filtre)
        {
            // Unapproved counts are filtered by warehouse number and user id.
            result.ResultObject = new BllValvonixOnaylanmamisSayimlar().OnaylanmamisSayimlar(filtre.depoNr,filtre.kullaniciId);
            return Ok(result);
        }
        [HttpPost("SayimlariOnayla")]
        public IActionResult SayimlariOnayla([FromBody] SayimFiltre filtre)
        {
            // The authenticated user's data goes with the approval, and an empty dictionary stands
            // in when no user data is present.
            result.ResultObject = new BllSayimOnay().SayimlariOnayla(filtre.depoNr, filtre.kullaniciId, authenticate.kullanici??new Dictionary<string,dynamic>());
            return Ok(result);
        }

        [HttpPost("UretimOlustur")]
        public IActionResult UretimOlustur([FromBody] EntUretim uretilecek) 
        {
            result.ResultObject = new BllUretim().UretimOlustur(uretilecek);
            return Ok(result);
        }
        
        [HttpPost("UretimMaliyetlendirme")]
        public IActionResult UretimMaliyetlendirme([FromBody] UretimFiltre filtre)
        {
            // Costing runs over the date range from tarih1 to tarih2 in the posted filter.
            result.ResultObject = new BllUretim().UretimMaliyetlendirme(filtre.tarih1,filtre.tarih2);
            return Ok(result);
        }
    }
}
