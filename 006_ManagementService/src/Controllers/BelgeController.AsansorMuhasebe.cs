/*
 * Exposes POST endpoints that pass elevator maintenance and fault data to BllAsansorBakim and
 * BllAsansorAriza. Both accounting updates share one request model, answer 400 for a null body or
 * non-positive Id, and answer 404 when the business call returns null.
 */
using ManagementBusiness.Business;
using ManagementDataAccess.Models;
using Microsoft.AspNetCore.Mvc;

namespace ManagementService.Controllers
{
    public partial class BelgeController : Base.TBaseController
    {
        [HttpPost("AsansorBakimMuhasebeGuncelle")]
        public IActionResult AsansorBakimMuhasebeGuncelle([FromBody] BakimMuhasebeGuncelleModel model)
        {
            // An Id of 0 or less never reaches the business layer, so Id 0 gets 400 rather than
            // 404.
            if (model == null || model.Id <= 0)
            {
                return BadRequest(new { success = false, message = "Geçersiz veri. Lütfen doğru bilgileri gönderin." });
            }

            var updatedEvrak = new BllAsansorBakim().AsansorBakimMuhasebeGuncelle(model.Id, model.Muhasebelesme, model.IrsaliyeRef, model.IrsaliyeNo);

            // A null return is read as no matching record.
            if (updatedEvrak != null)
            {
                return Ok(new { success = true, data = updatedEvrak });
            }
            else
            {
                return NotFound(new { success = false, message = "Kayıt bulunamadı." });
            }
        }

        [HttpPost("AsansorArizaEkleGuncelle")]
        public IActionResult AsansorArizaEkleGuncelle([FromBody] DvAsansorAriza detay)
        {
            // Nothing is checked here, so detay goes straight to the business call and the
            // response is 200 whatever it returns.
            result.ResultObject = new BllAsansorAriza().AsansorArizaEkleGuncelle(detay);
            return Ok(result);
        }

        [HttpPost("AsansorArizaMuhasebeGuncelle")]
        public IActionResult AsansorArizaMuhasebeGuncelle([FromBody] BakimMuhasebeGuncelleModel model)
        {
            if (model == null || model.Id <= 0)
            {
                return BadRequest(new { success = false, message = "Geçersiz veri. Lütfen doğru bilgileri gönderin." });
            }

            var updatedEvrak = new BllAsansorAriza().AsansorArizaMuhasebeGuncelle(model.Id, model.Muhasebelesme, model.IrsaliyeRef, model.IrsaliyeNo);

            if (updatedEvrak != null)
            {
                return Ok(new { success = true, data = updatedEvrak });
            }
            else
            {
                return NotFound(new { success = false, message = "Kayıt bulunamadı." });
            }
        }
    }
}
