/*
 * Reads filter values from a dynamic request body, fills defaults for the optional ones, and
 * returns the list from BllValvonixAsansorBakim.Listele inside the shared result object.
 */
using ManagementBusiness.Business.Views;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Memory;
using NReco.PdfGenerator;
using System.Collections.Concurrent;
using ManagementService.Controllers.Base;
using Microsoft.Extensions.Options;
using Microsoft.Extensions.Configuration;

namespace ManagementService.Controllers
{
    public partial class BelgeController : TBaseController
    {
        [HttpPost("AsansorBakimListele")]
        public IActionResult AsansorBakimListele([FromBody] dynamic filtre)
        {
            string aranan = filtre.aranan;
            int asansorId = filtre.asansorId;
            // Missing personelId or cariId falls back to 0, while aranan, asansorId and aktiflik
            // are read without a null check.
            int personelId = (filtre?.personelId != null) ? filtre.personelId : 0;
            int cariId = (filtre?.cariId != null) ? filtre.cariId : 0;
            // With no dates given, the range runs from 1 January 2000 to 31 December of the
            // current year at 23:59:59.
            DateTime tarih1 = (filtre?.tarih1 != null) ? filtre.tarih1 : new DateTime(2000, 1, 1);
            DateTime tarih2 = (filtre?.tarih2 != null) ? filtre.tarih2 : new DateTime(DateTime.Now.Year, 12, 31, 23, 59, 59);
            bool aktiflik = filtre.aktiflik;

            BllValvonixAsansorBakim businessInstance = new BllValvonixAsansorBakim();
            // Only ResultObject is set on result before it is returned with HTTP 200.
            result.ResultObject = businessInstance.Listele(aranan, asansorId, personelId, cariId, aktiflik, tarih1, tarih2);
            return Ok(result);
        }
    }
}
