using Microsoft.AspNetCore.Mvc;
using ManagementCore.Models;
using ManagementDataAccess.Models;
using ManagementBusiness.Business.Views;
using ManagementDataAccess.Views;
using ManagementDataAccess.Services;
using ManagementBusiness.Business.DetailView;
using System.Linq;
using ManagementCore.Enums;
using ManagementCore.Concrete.Business;
using System.Data;
using ManagementController.Business.Business.Entegrasyon;
using ManagementDataAccess.Entegrasyon;
using ManagementController.AdoConnection;
using System.Dynamic;
using ManagementDataAccess.LogModels;
using ManagementBusiness.Repository;
using System.Linq.Expressions;
using ManagementDataAccess.Views.ClfLineTab;
using StokAmbari.Views;
using ManagementController.Business.Business.Entegrasyon.Report;
using System.Data.SqlTypes;
using ManagementService.Controllers.Base;
using ET = ReconDataAccess.Models.ET;
using ManagementDataAccess.Models.Lojistik.Belge.İrsaliye;
using Microsoft.AspNetCore.Authorization;
using ManagementCore.Helper.NetSisGenelDyn;
using ManagementCore.Helper.NetSisGenelDyn.Models;
using ManagementBusiness.BusinessCore;
using System.Runtime.Intrinsics.X86;
using ManagementDataAccess.Enums;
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
            var temizListe = filtre.fichenos.Where(s => !string.IsNullOrWhiteSpace(s)).Select(s => s.Trim()).ToList();
            var stficheBll = new BllStfiche();
            var sonuc = new List<LgStfiche>();

            foreach (var fn in temizListe)
            {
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
            var modal = await new BllFonksiyon().GunSonuRaporu(date1, date2, salesmanRefs ?? "");
            return Ok(modal);

        }
        [HttpPost("GunSonuRaporuDetayli")]
        public async Task<IActionResult> GunSonuRaporuDetayli([FromBody] dynamic filtre, DateTime date1, DateTime date2, string? salesmanRefs)
        {
            var modal = await new BllFonksiyon().GunSonuRaporuDetayli(date1, date2, salesmanRefs ?? "");
            return Ok(modal);

        }
    }
}
