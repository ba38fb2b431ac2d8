/*
 * Serves POST endpoints on one part of a partial controller for stock slip lines, elevators and
 * elevator maintenance records. Most endpoints read the request body, pass the values to a
 * business-layer class, put the answer into the shared `result` member from the base class and
 * return it with Ok. Stock slip details come back with a client card looked up from the first
 * line. Elevator deletion queries a LogoContext directly and is refused while maintenance or fault
 * records point at the elevator.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Memory;
using ManagementBusiness.Business.Views;
using System.Collections.Generic;
using ManagementDataAccess.Models;
using ManagementBusiness.Business;
using ManagementService.Controllers.Base;
using System.Linq;
using NReco.PdfGenerator;
using Microsoft.Extensions.Configuration;
using System;
using static System.Net.Mime.MediaTypeNames;
using System.Net.Mail;

namespace ManagementService.Controllers
{
    public partial class BelgeController : TBaseController
    {
        [HttpPost("StokFisDetaylari")]
        public IActionResult StokFisDetaylari([FromBody] dynamic filtre)
        {

            try
            {
        

                // A missing or non-numeric fisId or projectRef throws here, and the catch below
                // turns that into a BadRequest.
                int fisId = (int)filtre.fisId;
                int projectRef = (int)filtre.projectRef;

    

                // stokId and cariId are optional: when absent they reach Listele as null instead
                // of going through the int cast.
                int? stokId = filtre.stokId != null ? (int?)filtre.stokId : null;
                int? cariId = filtre.cariId != null ? (int?)filtre.cariId : null;


                List<ValvonixStline> fisDetaylari = new BllValvonixStline().Listele("", fisId, -1, projectRef, stokId, cariId, null, null);

                // An empty result keeps the same response shape and Result 0, so callers get an
                // empty list rather than an error.
                if (fisDetaylari == null || !fisDetaylari.Any())
                {
                    return Ok(new { Result = 0, ResultRecords = new List<object>(), clCard = (object)null });
                }

 
                // The client card is taken only from the first line's Clientref.
                int? clientRef = fisDetaylari.FirstOrDefault()?.Clientref;

                // A lifted comparison with null is false, so a null or non-positive clientRef
                // gives a null clCard without a lookup.
                ValvonixClcard clCard = clientRef > 0 ? new BllVwCariKart().GetCariLogicalref((int)clientRef) : null;

                return Ok(new { Result = 0, ResultRecords = fisDetaylari, clCard = clCard });
            }
            catch (Exception ex)
            {
                // Errors keep the success shape, with Result -1 and ErrorMessage added.
                return BadRequest(new { Result = -1, ResultRecords = new List<object>(), clCard = (object)null, ErrorMessage = ex.Message });
            }
        }

        //Teknik Servis Asansör

        [HttpPost("AsansorEkleGuncelle")]
        public IActionResult AsansorEkleGuncelle([FromBody] DvAsansor detay)
        {
            // Overwrites the shared result object, so whatever it held from earlier use is
            // replaced.
            result.ResultObject = new BllAsansor().AsansorEkleGuncelle(detay);
            return Ok(result);
        }
        [HttpPost("AsansorListele")]
        public IActionResult AsansorListele([FromBody] AsansorFiltre filtre)
        {
            // Null text filters become empty strings before they are passed to Listele.
            string aranan = filtre.aranan ?? "";
            string sicilNo = filtre.sicilNo ?? "";
            string adres = filtre.adres ?? "";
            string bakimAylari = filtre.bakimAylari ?? "";
            string CariAdi = filtre.cariAdi ?? "";
            string ozelKodu4 = filtre.ozelKodu4 ?? "";
            string ozelKodu5 = filtre.ozelKodu5 ?? "";
            string sehir = filtre.sehir ?? "";

            // A value of 0 is turned into -1 for Listele, so 0 and -1 mean the same thing. For
            // example, asansorTipi 0 is sent as -1, while 3 is sent as 3.
            int asansorTipi = filtre.asansorTipi != 0 ? filtre.asansorTipi : -1;
            int durakSayisi = filtre.durakSayisi != 0 ? filtre.durakSayisi : -1;
            // A missing tumunuGetir counts as false.
            bool tumunuGetir = filtre.tumunuGetir ?? false;
            int bakimElemani = filtre.bakimElemani != 0 ? filtre.bakimElemani : -1;
            int arizaElemani = filtre.arizaElemani != 0 ? filtre.arizaElemani : -1;
            int bolgeId = filtre.bolgeId != 0 ? filtre.bolgeId : -1;

            result.ResultObject = new BllValvonixAsansor().Listele(aranan, sicilNo, adres, bakimAylari, CariAdi, ozelKodu4, ozelKodu5, sehir, asansorTipi, durakSayisi, tumunuGetir, bakimElemani, arizaElemani, bolgeId);
            return Ok(result);
        }

        [HttpPost("AsansorGetirId")]
        public IActionResult AsansorGetirId([FromBody] dynamic filtre)
        {
            // This cast is outside any try, so a missing id throws out of the action.
            int id = filtre.id;
            result.ResultObject = new BllAsansor().GetSingle(a => a.Id == id);
            return Ok(result);
        }
        [HttpPost("AsansorSil")]
        public IActionResult AsansorSil([FromBody] dynamic filtre)
        {
            // The logicalref value is matched against DvAsansor.Id, not against a separate
            // reference column.
            int logicalref = filtre.logicalref;

            using (var _context = new LogoContext())
            {
        
                // Both dependent tables are checked before anything is removed, so an elevator
                // with any maintenance or fault history is never deleted.
                bool bakimKaydiVar = _context.DvAsansorBakim.Any(x => x.AsansorId == logicalref);
                bool arizaKaydiVar = _context.DvAsansorAriza.Any(x => x.AsansorId == logicalref);

                if (bakimKaydiVar || arizaKaydiVar)
                {
                    return Ok(new { sonuc = false, mesaj = "Bu asansöre ait bakım veya arıza kaydı bulunmaktadır. Silme işlemi yapılamaz." });
                }

          
                var asansorKaydi = _context.DvAsansor.FirstOrDefault(d => d.Id == logicalref);

                if (asansorKaydi != null)
                {
                    _context.DvAsansor.Remove(asansorKaydi);
                    _context.SaveChanges();
                    // The removed entity is sent back in the response after SaveChanges.
                    return Ok(new { sonuc = true, mesaj = "Silme işlemi başarıyla gerçekleştirildi.", asansor = asansorKaydi });
                }

                // A missing record still returns HTTP 200, with sonuc false.
                return Ok(new { sonuc = false, mesaj = "Asansör kaydı bulunamadı." });
            }
        }





        //Teknik Servis Asansör Bakım
        [HttpPost("AsansorBakimEkleGuncelle")]
        public IActionResult AsansorBakimEkleGuncelle([FromBody] DvAsansorBakim detay)
        {
            result.ResultObject = new BllAsansorBakim().AsansorBakimEkleGuncelle(detay);
            return Ok(result);
        }
        [HttpPost("AsansorBakimGetirId")]
        public IActionResult AsansorBakimGetirId([FromBody] dynamic filtre)
        {
            int id = filtre.id;
            result.ResultObject = new BllAsansorBakim().GetSingle(a => a.Id == id);
            return Ok(result);
        }
        [HttpPost("AsansorBakimSil")]
        public IActionResult AsansorBakimSil([FromBody] LgApprove filtre)
        {
            // The Logicalref field of LgApprove carries the maintenance record Id.
            int logicalref = filtre.Logicalref;//Id demek
            result.ResultObject = new BllAsansorBakim().AsansorBakimSil(logicalref);
            return Ok(result);
        }
        [HttpPost("AsansorBakimDurumGuncelle")]
        public IActionResult AsansorBakimDurumGuncelle([FromBody] BakimDurumGuncelle model)
        {
            // Durum is nullable and Id must be positive. Any failed check returns 400 before the
            // business layer is called.
            if (model == null || model.Id <= 0 || model.Durum == null)
            {
                return BadRequest(new { Success = false, Message = "Geçersiz veri. Lütfen doğru bilgileri gönderin." });
            }

            bool durumDegeri = (bool)model.Durum;

            try
            {
                // 🔹 Bakım durumu güncelleme işlemi
                var guncelleme = new BllAsansorBakim().AsansorBakimDurumGuncelle(model.Id, durumDegeri);

                // A null result from the business method is reported as 404.
                if (guncelleme != null)
                {
                    return Ok(new { Success = true, Message = "Durum başarıyla güncellendi.", Data = guncelleme });
                }
                else
                {
                    return NotFound(new { Success = false, Message = "Kayıt bulunamadı. Geçerli bir Asansör ID'si sağlayın." });
                }
            }
            catch (Exception ex)
            {
                // Any exception from the update becomes a 500 that includes the exception message.
                return StatusCode(500, new { Success = false, Message = "Bir hata oluştu: " + ex.Message });
            }
        }
    }
}
