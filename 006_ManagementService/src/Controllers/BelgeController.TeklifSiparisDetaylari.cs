/*
 * Exposes POST endpoints for offers and orders: changing an offer's status, and reading offer
 * lines, offers with their lines, approval-flow records and order lines. Each action reads its
 * request body, creates a business-layer object for that call only, and wraps the outcome in an
 * anonymous JSON object. The approval and order reads look up one account card from the first
 * returned row's Clientref, so that card reflects only the first row. Response shapes differ: the
 * offer actions use success and message, while the approval and order reads use result and
 * resultobject, with -1 on error.
 */
using ManagementBusiness.Business;
using ManagementBusiness.Business.Views;
using ManagementDataAccess.Models;
using ManagementService.Controllers.Base;
using Microsoft.AspNetCore.Mvc;

using NReco.PdfGenerator;

namespace ManagementService.Controllers
{
    public partial class BelgeController: TBaseController
    {
        [HttpPost("TeklifDurumDegistir")]
        public IActionResult TeklifDurumDegistir([FromBody] DestekDurumGuncelleModel model)
        {
            // The body is rejected if it is missing, has no id, or has a negative status; a status
            // of 0 passes.
            if (model == null || string.IsNullOrEmpty(model.id) || model.durum < 0)
            {
                return BadRequest(new { success = false, message = "Geçersiz veri. Lütfen doğru bilgileri gönderin." });
            }

            // Talep durumunu güncelle
            var result = new BllDvOrderFiche().TeklifDurumDegistir(Convert.ToInt32(model.id),model.durum);

            // A null result from the business call becomes 404; any other result, including an
            // empty one, is sent back as data.
            if (result == null)
            {
                return NotFound(new { success = false, message = "Talep bulunamadı veya güncellenemedi." });
            }

            return Ok(new { success = true, data = result });
        }

        [HttpPost("TeklifDetaylari")]
        public IActionResult TeklifDetaylari([FromBody] dynamic filtre)
        {
            // The dynamic cast fails at runtime if fisId is missing or not numeric, and this
            // action has no try/catch around it.
            int fisId = (int)filtre.fisId;
            string aranan = filtre.aranan ?? "";
      
            // The search text and the document id both go to the line listing, so only matching
            // lines of that offer are returned.
            result.ResultObject= new BllValvonixTeklifDetay().Listele(aranan,fisId);
            return Ok(result);
        }


        [HttpPost("TeklifveDetaylari")]
        public IActionResult TeklifveDetaylari([FromBody] dynamic filtre)
        {
            try
            {
                // The offer id is read from a property named faturaId, not teklifId.
                int teklifId = (int)filtre.faturaId;
                string aranan = filtre.aranan ?? "";

                // Teklif listesi çağrılır
                var teklifListesi = new BllValvonixTeklif().Listele(aranan, fisId:teklifId);
  
                var sonuc = new List<object>();

                // One detail query runs per offer found, and each pairs the offer with its lines
                // under fatura and detaylar.
                foreach (var teklif in teklifListesi)
                {
                    int logicalref = teklif.Logicalref;

                    // Teklif detayları çağrılır
                    var detaylari = new BllValvonixTeklifDetay().Listele(aranan: "" ,fisId: logicalref);

                    // Detaylı gösterim için objeyi oluştur
                    var teklifDetay = new
                    {
                        fatura = teklif,
                        detaylar = detaylari
                    };

                    // The search text filters only the offer list, because each detail query is
                    // given an empty search string.
                    sonuc.Add(teklifDetay);
                }

                return Ok(new
                {
                    success = true,
                    message = "Fatura ve detayları başarıyla getirildi.",
                    ResultObject = sonuc
                });
            }
            catch (Exception ex)
            {
                // Any failure, including a missing or non-numeric faturaId in the dynamic cast,
                // becomes a 400 carrying the exception message.
                return BadRequest(new
                {
                    success = false,
                    message = "Bir hata oluştu.",
                    error = ex.Message
                });
            }
        }


        [HttpPost("BekleyenSiparisDetaylari")]
        public IActionResult BekleyenSiparisDetaylari([FromBody] dynamic filtre)
        {
            try
            {
                int fisId = (int)filtre.fisId;

                // Vw_VALVONIX_OnayAkisi tablosundan kayıtları çek
                var onaylar = new BllValvonixOnayAkisi().Listele("", fisId);

                // With no records the call still returns 200 and result 0, with an empty list and
                // a null CariKart.
                if (onaylar == null || !onaylar.Any())
                {
                    return Ok(new
                    {
                        result = 0,
                        resultobject = new List<object>(),
                        CariKart = (object)null
                    });
                }

                // İlk kaydın Clientref'i alınır
                var clientref = onaylar.First().Clientref ?? 0;

                // A null Clientref becomes 0 and skips the lookup, so CariKart stays null; a
                // Clientref of 15 would look up account card 15.
                var cari = clientref > 0 ? new BllVwCariKart().GetCariLogicalref(clientref) : null;


                return Ok(new
                {
                    result = 0,
                    resultobject = onaylar,
                    CariKart = cari
                });
            }
            catch (Exception ex)
            {
                // Errors return 400 with result -1, in the same shape as the empty case plus the
                // error message.
                return BadRequest(new
                {
                    result = -1,
                    resultobject = new List<object>(),
                    CariKart = (object)null,
                    error = ex.Message
                });
            }
        }


        [HttpPost("SiparisDetaylari")]
        public IActionResult SiparisDetaylari([FromBody] dynamic filtre)
        {
            try
            {
                int fisId = (int)filtre.fisId;

                var siparisSatirlari = new BllValvonixOrfline().Listele("", fisId);

                // An empty result gives the same 200 shape as the approval read, without a
                // SiparisMaster key.
                if (siparisSatirlari == null || !siparisSatirlari.Any())
                {
                    return Ok(new
                    {
                        result = 0,
                        resultobject = new List<object>(),
                        CariKart = (object)null
                    });
                }

                // İlk kaydın Clientref'i alınır
                var clientref = siparisSatirlari.First().Clientref ?? 0;

                var cari = clientref > 0 ? new BllVwCariKart().GetCariLogicalref(clientref) : null;
                // The order header is fetched by matching its Logicalref to the same fisId used
                // for the lines.
                var SiparisMaster = new BllValvonixOrfiche().GetSingle(a=>a.Logicalref ==fisId);


                return Ok(new
                {
                    result = 0,
                    resultobject = siparisSatirlari,
                    CariKart = cari,
                    SiparisMaster = SiparisMaster
                });
            }
            catch (Exception ex)
            {
                return BadRequest(new
                {
                    result = -1,
                    resultobject = new List<object>(),
                    CariKart = (object)null,
                    error = ex.Message
                });
            }
        }

    }
}
