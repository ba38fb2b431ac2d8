/*
 * Exposes four POST endpoints on the partial BelgeController, each delegating to a business-layer
 * object created per request. The first two place their data in the inherited result object, while
 * the two report endpoints return the business call's output directly.
 */
using Microsoft.AspNetCore.Mvc;
using ManagementDataAccess.Models;
using ManagementBusiness.Business.Views;
using System.Linq;
using System.Data;
using System.Dynamic;
using ManagementBusiness.Repository;
using System.Linq.Expressions;
using System.Data.SqlTypes;
using ManagementService.Controllers.Base;
using Microsoft.AspNetCore.Authorization;
using System.Runtime.Intrinsics.X86;
using ManagementDataAccess.Dto;
using ManagementBusiness.Business;
using Microsoft.AspNetCore.Mvc.Filters;

namespace ManagementService.Controllers
{
    public partial class BelgeController : TBaseController
    {

        [HttpPost("TalepFisDetaylari")]
        public IActionResult TalepFisDetaylari([FromBody] dynamic filtre)
        {

            // Because filtre is dynamic, these casts are resolved at run time, so the body must
            // carry aranan and fisId convertible to string and int.
            var aranan = (string)filtre.aranan;
            var fisId = (int)filtre.fisId;

            result.ResultObject = new BllValvonixDemandline().Listele(aranan, fisId);

            return Ok(result);
        }
        [HttpPost("IrsaliyeGetirByFisNo")]
        public IActionResult IrsaliyeGetirFisNo([FromBody] IrsaliyeByFicheno filtre)
        {
            if (filtre == null || filtre.fichenos == null || filtre.fichenos.Count == 0)
            {
                return BadRequest(new { Status = 0, Message = "fichenos boş olamaz." });

            }
            // Blank entries are dropped and the rest trimmed, so [" A1 ", ""] queries only "A1";
            // duplicates are kept and each is looked up again.
            var temizListe = filtre.fichenos.Where(s => !string.IsNullOrWhiteSpace(s)).Select(s => s.Trim()).ToList();
            var stficheBll = new BllStfiche();
            var sonuc = new List<LgStfiche>();

            foreach (var fn in temizListe)
            {
                // One query per number, matching both Ficheno and the request's trcode; numbers
                // with no match are skipped without error.
                var irsaliye = stficheBll.GetSingle(a => a.Ficheno == fn && a.Trcode == filtre.trcode);
                if (irsaliye != null)
                {
                    sonuc.Add(irsaliye);
                }
            }

            result.ResultObject = sonuc;

            return Ok(result);
        }

        [HttpPost("GunSonuRaporu")]
        public async Task<IActionResult> GunSonuRaporu([FromBody] dynamic filtre, DateTime date1, DateTime date2, string? salesmanRefs)
        {
            // The body parameter is unused; a null salesmanRefs is passed on as an empty string.
            return Ok(await new BllFonksiyon().GunSonuRaporu(date1, date2, salesmanRefs ?? ""));

        }
        [HttpPost("GunSonuRaporuDetayli")]
        public async Task<IActionResult> GunSonuRaporuDetayli([FromBody] dynamic filtre, DateTime date1, DateTime date2, string? salesmanRefs)
        {
            return Ok(await new BllFonksiyon().GunSonuRaporuDetayli(date1, date2, salesmanRefs ?? ""));

        }
    }
}
