/*
 * Reads a loosely typed JSON filter, fills in default dates, and passes every filter value to
 * BllValvonixStfiche.Listele, returning the listing inside the result object with a 200 OK
 * response.
 */
using System;

using ManagementBusiness.Business.Views;

using ManagementService.Controllers.Base;

using Microsoft.AspNetCore.Mvc;

namespace ManagementService.Controllers
{
    public partial class BelgeController : TBaseController
    {

        [HttpPost("StokFisleri")]
        public IActionResult StokFisleri([FromBody] dynamic filtre)
        {
            var aranan = (string)filtre.aranan;

            // Without tarih1 or tarih2 the range covers the whole current local year, from January
            // 1 at midnight to December 31 at 23:59:59.
            DateTime? tarih1 = filtre?.tarih1 != null
                ? (DateTime)filtre.tarih1
                : new DateTime(DateTime.Now.Year, 1, 1);

            DateTime? tarih2 = filtre?.tarih2 != null
                ? (DateTime)filtre.tarih2
                : new DateTime(DateTime.Now.Year, 12, 31, 23, 59, 59);

            string clCyphcode = filtre.clCyphcode;
            string clSpecode = filtre.clSpecode;

            // Optional filters stay null when the field is absent.
            string personelAdi = filtre.personelAdi != null ? (string)filtre.personelAdi : null;

            string tasiyiciKod = filtre?.tasiyiciKod != null ? (string)filtre.tasiyiciKod : null;

            bool? controlInfo = filtre?.controlInfo != null ? (bool?)filtre.controlInfo : null;

            int? trcode = filtre?.trcode != null ? (int?)filtre.trcode : null;

            int? cariId = filtre.cariId != null ? (int?)filtre.cariId : null;

            // Arguments are passed by position, so their order must match the parameter order of
            // Listele.
            result.ResultObject =
                new BllValvonixStfiche().Listele(aranan, tarih1, tarih2, clCyphcode, clSpecode, personelAdi, tasiyiciKod, controlInfo, trcode, cariId);

            return Ok(result);
        }
    }
}
