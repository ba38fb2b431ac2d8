/*
 * Exposes POST endpoints for the records handled by the AsansorAriza business classes: a filtered
 * listing, a lookup by id, a delete and a dashboard listing. Each action reads its inputs from the
 * request body, calls a business object created for that call, stores the returned value in the
 * shared result field and returns it with 200 OK.
 */
using System;
using ManagementBusiness.Business;
using ManagementBusiness.Business.Views;
using ManagementDataAccess.Models;
using ManagementService.Controllers.Base;
using Microsoft.AspNetCore.Mvc;

namespace ManagementService.Controllers
{
    public partial class BelgeController : TBaseController
    {
        [HttpPost("AsansorArizaListele")]
        public IActionResult AsansorArizaListele([FromBody] dynamic filtre)
        {
            string aranan = filtre.aranan;
            // Unlike the optional fields below, these values are read with no fallback.
            int asansorId = filtre.asansorId;
            // An absent personelId or cariId becomes 0.
            int personelId = filtre?.personelId != null ? filtre.personelId! : 0;
            int cariId = filtre?.cariId != null ? filtre.cariId! : 0;
            // With no dates given, the range runs from 1 January 2000 to 23:59:59 on 31 December
            // of the current year.
            DateTime tarih1 = filtre?.tarih1 != null ? filtre.tarih1! : new DateTime(2000, 1, 1);
            DateTime tarih2 = filtre?.tarih2 != null ? filtre.tarih2! : new DateTime(DateTime.Now.Year, 12, 31, 23, 59, 59);
            bool aktiflik = filtre.aktiflik;
            result.ResultObject = new BllValvonixAsansorAriza().Listele(aranan, asansorId, personelId, cariId, aktiflik, tarih1, tarih2);
            return Ok(result);
        }
        [HttpPost("AsansorArizaGetirId")]
        public IActionResult AsansorArizaGetirId([FromBody] dynamic filtre)
        {
            int id = filtre.id;
            // Looks up the single record whose Id matches the one in the request.
            result.ResultObject = new BllAsansorAriza().GetSingle(a => a.Id == id);
            return Ok(result);
        }
        [HttpPost("AsansorArizaSil")]
        public IActionResult AsansorArizaSil([FromBody] LgApprove filtre)
        {
            int logicalref = filtre.Logicalref;
            // The return value of the delete call is sent back as the result object.
            result.ResultObject = new BllAsansorAriza().AsansorArizaSil(logicalref);
            return Ok(result);
        }
        [HttpPost("AsansorDashboard")]
        public IActionResult AsansorDashboard([FromBody] dynamic filtre)
        {
            // The dashboard listing takes no arguments.
            result.ResultObject = new BllValvonixAsansorDashboard().Listele();
            return Ok(result);
        }
    }
}
