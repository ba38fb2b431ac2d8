/*
 * Exposes POST endpoints under api/Belge that take document payloads from the request body and
 * pass them to business-layer classes, each created fresh per call. Most actions put the business
 * call's return value into the shared result object and send it back with 200 OK, so clients read
 * success or failure from its code and message rather than the HTTP status. A few actions return
 * their own objects, NotFound or BadRequest instead. When the "servisTuru" setting equals "2", the
 * order, stock-slip and invoice actions call BllRestServis instead of the direct classes. Only the
 * invoice action uses a TransactionScope, and only on the non-"2" path.
 */
using ManagementBusiness.Business;
using ManagementCore.BasicAuthenticationProvider;
using ManagementDataAccess.Entities;
using ManagementDataAccess.Models;
using ManagementService.Classes;
using ManagementService.Controllers.Base;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using NReco.PdfGenerator;
using System.Linq.Expressions;
using System.Transactions;

namespace ManagementService.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    public partial class BelgeController : TBaseController
    {
        public BelgeController(IHttpContextAccessor httpContextAccessor, IBasicAuthenticationProvider basicAuthenticationProvider) : base(httpContextAccessor, basicAuthenticationProvider)
        {
        }

        [HttpPost("PdfOlustur")]
        public IActionResult PdfOlustur([FromBody] dynamic data)
        {
            HtmlToPdfConverter converter = new HtmlToPdfConverter();
            // NReco's GeneratePdf returns the PDF as a byte array, which goes into ResultObject
            // unchanged; the body's html member is cast at runtime, so its value must convert to
            // string.
            result.ResultObject = converter.GeneratePdf((string)data.html);

            return Ok(result);
        }

        [HttpPost("SiparisOlustur")]
        public IActionResult SiparisOlustur([FromBody] EntOrdficheWithDetails siparisBilgileri)
        {
            // The setting is compared as a string, so only the exact text "2" selects
            // BllRestServis; any other value, including a different spelling, uses BllSiparis.
            if (ayarlar["servisTuru"] == "2")
            {
                result.ResultObject = new BllRestServis().SiparisKaydet(siparisBilgileri, false);
            }
            else
            {
                result.ResultObject = new BllSiparis().LG_SiparisKaydet(siparisBilgileri);
            }

            return Ok(result);
        }

        [HttpPost("TeklifOlustur")]
        public IActionResult TeklifOlustur([FromBody] EntDvOrdficheWithDetails siparisBilgileri)
        {
            try
            {
                // Logicalref decides insert versus replace: a header with Logicalref 0 goes to
                // TeklifKaydet, and one with Logicalref 42 goes to SilVeYenidenEkle. A null header
                // throws here; the catch then reports the error with 200 OK.
                var fisId = siparisBilgileri.FisBaslik.Logicalref;
                if (fisId > 0)
                {
                    result.ResultObject = new BllDvOrderFiche().SilVeYenidenEkle(siparisBilgileri);
                }
                else
                {
                    result.ResultObject = new BllDvOrderFiche().TeklifKaydet(siparisBilgileri);
                }
            }
            catch (Exception ex)
            {
                result.ResultObject = null;
                result.ResultMessage = ex.Message;
                result.ResultCode = ResponseResultEnum.Error;
            }

            return Ok(result);
        }


        [HttpPost("TekliftenSiparisOlustur")]
        public IActionResult TekliftenSiparisOlustur([FromBody] EntOrdficheWithDetails siparisBilgileri)
        {
            if (ayarlar["servisTuru"] == "2")
            {
                result.ResultObject = new BllRestServis().SiparisKaydet(siparisBilgileri, false);
            }
            else
            {
                result.ResultObject = new BllSiparis().LG_SiparisKaydet(siparisBilgileri);
            }
            // This runs once either save call has returned, whatever that call returned, and its
            // own return value is discarded. It uses the header's Logicalref, not an id taken from
            // the save result.
            new BllDvOrderFiche().TeklifSendErp(siparisBilgileri.FisBaslik.Logicalref);
            return Ok(result);
        }

        [HttpPost("TeklifSil")]
        public IActionResult TeklifSil([FromBody] dynamic filtre)
        {
            // The body is dynamic, so the logicalref member is bound and converted to int at
            // runtime.
            int fisId = filtre.logicalref;
            result.ResultObject = new BllDvOrderFiche().TumRevizyonlariSil(fisId);
            return Ok(result);
        }

        [HttpPost("SiparisOnaylama")]
        public IActionResult SiparisOnaylama([FromBody] SiparisOnaylama siparisBilgileri)
        {

            // Unlike TeklifOnaylama, the approval object is returned directly rather than wrapped
            // in result. A null return is treated as an unknown Logicalref and gives 404.
            var approve = new BllSiparisOnaylama().UpdateStatus(siparisBilgileri.Logicalref, siparisBilgileri.Status);

            if (approve != null)
            {
                return Ok(approve);
            }
            return NotFound("Record not found.");
        }

        [HttpPost("TeklifOnaylama")]
        public IActionResult TeklifOnaylama([FromBody] SiparisOnaylama siparisBilgileri)
        {

            // ResultObject is set before the null check, so it still holds null when the action
            // falls through to 404.
            result.ResultObject = new BllDvOrderFiche().UpdateStatus(siparisBilgileri.Logicalref, siparisBilgileri.Status);

            if (result.ResultObject != null)
            {
                return Ok(result);
            }
            return NotFound("Record not found.");
        }

        [HttpPost("StokFisiOlustur")]
        public IActionResult StokFisiOlustur([FromBody] EntOrdficheWithDetails stokFisBilgileri)
        {
            if (ayarlar["servisTuru"] == "2")
            {
                // Even in mode "2", only these three Trcode values go through BllRestServis; a
                // slip with any other Trcode is saved by BllStfiche, the same as in the other
                // mode.
                if (stokFisBilgileri.FisBaslik.Trcode == 1 ||
                    stokFisBilgileri.FisBaslik.Trcode == 7 ||
                    stokFisBilgileri.FisBaslik.Trcode == 8)
                {
                    result.ResultObject = new BllRestServis().IrsaliyeKaydet(stokFisBilgileri, false);
                }
                else
                {
                    result.ResultObject = new BllStfiche().IrsaliyeKaydet(stokFisBilgileri);
                }
            }
            else
            {
                result.ResultObject = new BllStfiche().IrsaliyeKaydet(stokFisBilgileri);
            }

            return Ok(result);
        }

        [HttpPost("FaturaOlustur")]
        public IActionResult FaturaOlustur([FromBody] EntOrdficheWithDetails stokFisBilgileri)
        {
            try
            {
                // On this path, rejected invoices produce 200 OK with an Error code, and
                // ResultObject keeps the response. The other path returns 400 and clears
                // ResultObject.
                if (ayarlar["servisTuru"] == "2")
                {
                    List<EntOrdficheWithDetails> liste = new List<EntOrdficheWithDetails>() { stokFisBilgileri };
                    var yanit = new BllRestServis().FaturaKaydet(liste);
                    result.ResultObject = yanit;

                    if (yanit.EklenemeyenKayitlar.Count > 0)
                    {
                        result.ResultMessage = "Bazı faturalar eklenemedi!";
                        result.ResultCode = Classes.ResponseResultEnum.Error;
                        return Ok(result);
                    }
                }
                else
                {
                    // Every early return below leaves the scope before Complete is reached.
                    // Disposing an uncompleted TransactionScope rolls back the enlisted database
                    // work, so a single rejected or duplicate invoice undoes the whole call. An
                    // exception thrown inside the scope is rolled back the same way before the
                    // catch runs.
                    using (TransactionScope scope = new TransactionScope())
                    {
                        List<EntOrdficheWithDetails> liste = new List<EntOrdficheWithDetails>() { stokFisBilgileri };

                        var yanit = new BllInvoice().FaturaKaydet(liste);
                        result.ResultObject = yanit;
                        if (yanit.EklenemeyenKayitlar.Count > 0)
                        {
                            result.ResultMessage = "Bazı faturalar eklenemedi!";
                            result.ResultCode = Classes.ResponseResultEnum.Error;
                            result.ResultObject = null;
                            return BadRequest(result);
                        }

                        // Invoices that already exist abort the save just as failed ones do, even
                        // when nothing was rejected.
                        if (yanit.VarOlanKayıtlar.Count > 0)
                        {
                            result.ResultMessage = "Bazı faturalar zaten mevcut!";
                            result.ResultCode = Classes.ResponseResultEnum.Error;
                            result.ResultObject = null;
                            return BadRequest(result);
                        }
                        scope.Complete();
                    }
                }
                // Both service paths reach this point only when nothing was rejected, plus, on the
                // transactional path, when no duplicates were found.
                result.ResultMessage = "Fatura başarıyla oluşturuldu.";
                result.ResultCode = Classes.ResponseResultEnum.Ok;
                return Ok(result);
            }
            catch (Exception ex)
            {
                result.ResultMessage = "Hata: " + ex.Message;
                result.ResultCode = Classes.ResponseResultEnum.Error;
                return BadRequest(result);
            }

        }

        [HttpPost("DepoTransferiOlustur")]
        public IActionResult DepoTransferiOlustur([FromBody] dynamic veri)
        {
            try
            {
                var bus = new BllStfiche();
                // fisVeDetaylar arrives as a JSON string inside the JSON body and is deserialized
                // a second time here. A literal "null" produces null, which is replaced by an
                // empty object so DepoTransferi never receives null.
                string? fisVeDetaylar = veri.fisVeDetaylar;
                EntOrdficheWithDetails data = Newtonsoft.Json.JsonConvert.DeserializeObject<EntOrdficheWithDetails>(fisVeDetaylar);

                if (data == null)
                {
                    data = new EntOrdficheWithDetails();
                }
                // The warehouse numbers are converted to short at runtime; a missing or
                // unconvertible value throws and ends up in the catch.
                var kaynakDepo = (short)veri.kaynakDepo;
                var hedefDepo = (short)veri.hedefDepo;


                var sonuc = bus.DepoTransferi(data, kaynakDepo, hedefDepo);

                result.ResultObject = sonuc;
            }
            catch (Exception ex)
            {
                // Errors are reported through ResultCode while the HTTP status stays 200.
                result.ResultMessage = ex.Message;
                result.ResultCode = ResponseResultEnum.Error;
            }
            return Ok(result);
        }

        [HttpPost("TalepFisiOlustur")]
        public IActionResult TalepFisiOlustur([FromBody] EntOrdficheWithDetails siparisBilgileri)
        {

            result.ResultObject = new BllTalepFis().TalepFisiEkle(siparisBilgileri);

            return Ok(result);
        }

        [HttpPost("MusteriUrunAktiviteEkleGuncelle")]
        public IActionResult MusteriUrunAktiviteEkleGuncelle([FromBody] DvMusteriUrunIliskisiAktiviteler detay)
        {

            result.ResultObject = new BllMusteriUrunAktivite().MusteriUrunAktiviteEkleGuncelle(detay);

            return Ok(result);
        }

        [HttpPost("MusteriUrunAktiviteSil")]
        public IActionResult MusteriUrunAktiviteSil([FromBody] LgApprove filtre)
        {
            // Only Logicalref is read from the LgApprove body; its other fields are ignored.
            int fisId = filtre.Logicalref;
            result.ResultObject = new BllMusteriUrunAktivite().MusteriUrunAktiviteSil(fisId);

            return Ok(result);
        }

        [HttpPost("UrunIliskiGetirId")]
        public IActionResult UrunIliskiGetirId([FromBody] dynamic filtre)
        {
            int id = filtre.id;
            // The lambda is passed as a predicate, and id is captured from the body's id member.
            result.ResultObject = new BllMusteriUrunIliskisi().GetSingle(a => a.Id == id);

            return Ok(result);
        }

        [HttpPost("AjandaEkle")]
        public IActionResult AjandaEkle([FromBody] DvAjanda detay)
        {

            result.ResultObject = new BllAjanda().AjandaEkle(detay);

            return Ok(result);
        }

        [HttpPost("AjandaListele")]
        public IActionResult AjandaListele([FromBody] System.Dynamic.ExpandoObject filtre)
        {
            // These defaults are passed through unchanged when the matching keys are missing or
            // null.
            DateTime? randevuTarihi = null;
            int kullaniciId = 0;

            // filtre IDynamicMetaObjectProvider’dan Dictionary’ye dönüştür
            var dict = (IDictionary<string, object>)filtre;

            // The appointment date comes from the "fisId" key. Text that DateTime.TryParse
            // rejects, for example "abc", returns 400 before any lookup.
            if (dict.ContainsKey("fisId") && dict["fisId"] != null)
            {
                if (DateTime.TryParse(Convert.ToString(dict["fisId"]), out var parsed))
                    randevuTarihi = parsed;
                else
                    return BadRequest("Geçersiz tarih formatı.");
            }

            if (dict.ContainsKey("kullaniciId") && dict["kullaniciId"] != null)
            {
                // Convert.ToInt32 throws on non-numeric input, and no handler catches it here.
                kullaniciId = Convert.ToInt32(dict["kullaniciId"]);
            }

            var liste = new BllAjanda().Listele("", randevuTarihi, kullaniciId);

            result.ResultObject = liste;

            return Ok(result);
        }


        [HttpPost("AjandaSil")]
        public IActionResult AjandaSil([FromBody] DvAjanda filtre)
        {
            int ajandaId = filtre.Id;
            result.ResultObject = new BllAjanda().AjandaSil(ajandaId);

            return Ok(result);
        }

        [HttpPost("AjandaDurumGuncelle")]
        public IActionResult AjandaDurumGuncelle([FromBody] DurumGuncelleModel model)
        {
            if (model == null || model.Id <= 0)
            {
                return BadRequest(new { success = false, message = "Geçersiz veri." });
            }

            // Every record is loaded and the match is found in memory, so this lookup costs as
            // much as a full listing.
            var liste = new BllAjanda().Listele(null, null, 0); // Tüm kayıtları al
            var kayit = liste.FirstOrDefault(a => a.Id == model.Id);

            if (kayit == null)
                return NotFound(new { success = false, message = "Kayıt bulunamadı." });

            // Only Durum and Sonuc come from the request; every other field keeps the value that
            // was loaded.
            kayit.Durum = model.Durum;
            kayit.Sonuc = model.Sonuc;

            // Update runs on a second BllAjanda instance; the record passed in is the one found in
            // the full list.
            new BllAjanda().Update(kayit);

            // The response is an anonymous success/message/data object, not the shared result, so
            // clients parse this endpoint differently.
            return Ok(new { success = true, message = "Durum başarıyla güncellendi.", data = kayit });
        }

        [HttpPost("ProjeEkleGuncelle")]
        public IActionResult ProjeEkleGuncelle([FromBody] LgProject detay)
        {

            // The result is whatever ProjeEkleGuncelle returns, and no exception handling wraps
            // the call.
            result.ResultObject = new BllProject().ProjeEkleGuncelle(detay);

            return Ok(result);
        }
    }
}
