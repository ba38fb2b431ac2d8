/*
 * Three POST endpoints read a JSON body, pass it to a business-layer class, and return that
 * class's output in the shared result object with status 200. Two endpoints take an untyped
 * dynamic filter and one takes a typed note.
 */
using ManagementBusiness.Business;
using ManagementBusiness.Business.Views;
using ManagementDataAccess.Models;
using ManagementService.Controllers.Base;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using System;

namespace ManagementService.Controllers
{
    public partial class BelgeController : TBaseController
    {

       

        [HttpPost("TalepListele")]
        public IActionResult TalepListele([FromBody] dynamic filtre)
        {
            // These fields are required: dynamic values are converted implicitly, so a missing
            // cariId, tur, personelId, tarih1 or tarih2 fails at runtime instead of defaulting.
            int cariId = filtre.cariId;
            int tur = filtre.tur;
            int personelId = filtre.personelId;
            string aranan = filtre.aranan;
            DateTime tarih1 = filtre.tarih1;
            DateTime tarih2 = filtre.tarih2;
            // These fields are optional: a missing kapandi stays null, and missing text filters
            // become empty strings.
            bool? kapandi = (filtre.kapandi != null)? (bool?)filtre.kapandi : null;
            string personeladi = (filtre.personeladi != null) ? (string)filtre.personeladi : string.Empty;
            string durumu = (filtre.durumu != null) ? (string)filtre.durumu : string.Empty;
            result.ResultObject = new BllValvonixTalep().Listele(aranan, cariId, personelId, tarih1, tarih2, personeladi,durumu,tur, kapandi);
            return Ok(result);
        }


        [HttpPost("TalepGetirId")]
        public IActionResult TalepGetirId([FromBody] dynamic filtre)
        {
            int id = filtre.id;
            

            // Only the id is used from the filter.
            result.ResultObject = new BllTalep().GetSingle(a=>a.Id==id);
            return Ok(result);
        }


        [HttpPost("NotEkle")]
        public IActionResult NotlarimEkle([FromBody] DvNotlarim detay)
        {
         

            result.ResultObject = new BllNotlarim().NotEkle(detay);
            return Ok(result);
        }
    }
}
