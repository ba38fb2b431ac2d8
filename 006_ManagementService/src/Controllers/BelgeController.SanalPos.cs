/*
 * Exposes HTTP POST endpoints for virtual POS records: listing, saving, status changes, linking a
 * client reference, and sending one record on to the ERP. Each endpoint reads its values from the
 * JSON body, calls a business class, and returns that call's output in the shared result object.
 * The send endpoint loads one record, maps it into a collection record, and posts it either to a
 * REST service or to the ERP layer, depending on a settings value. It then marks the record as
 * sent, inside a transaction scope.
 */
using System;
using Microsoft.AspNetCore.Mvc;
using ManagementDataAccess.Entities;
using ManagementDataAccess.Models;
using ManagementService.Controllers.Base;
using ManagementService.Classes;

namespace ManagementService.Controllers
{
    public partial class BelgeController : TBaseController
    {
        [HttpPost("SanalPosListele")]
        public IActionResult SanalPosListele([FromBody]dynamic filtre)
        {
            // Each field is converted from the dynamic body at runtime, so a missing or mistyped
            // field fails at this conversion rather than during model binding.
            string aranan = filtre.aranan;
            int cariId = filtre.cariId;
            DateTime tarih1 = filtre.tarih1;
            DateTime tarih2 = filtre.tarih2;
            bool tumunuGetir = filtre.tumunuGetir;
            result.ResultObject = new ManagementBusiness.Business.Views.BllValvonixPos().Listele(aranan, cariId, tarih1, tarih2, tumunuGetir);
            return Ok(result);
        }
        
        [HttpPost("SanalPosEkleGuncelle")]
        public IActionResult SanalPosEkleGuncelle([FromBody]DvPos detay)
        {
            result.ResultObject = new ManagementBusiness.Business.BllPos().EkleGuncelle(detay);
            return Ok(result);
        }
        
        [HttpPost("SanalPosStatusDegistir")]
        public IActionResult SanalPosStatusDegistir([FromBody]dynamic filtre)
        {
            int id = filtre.id;
            int status = filtre.status;
            result.ResultObject = new ManagementBusiness.Business.BllPos().UpdateStatus(id, status);
            return Ok(result);
        }
        
        [HttpPost("SanalPosClcardUpdate")]
        public IActionResult SanalPosClcardUpdate([FromBody]dynamic filtre)
        {
            // logicalref identifies the POS record and clientref is the client account to attach
            // to it; both are passed unchanged to UpdateClcard.
            int logicalref = filtre.logicalref;
            int clientref = filtre.clientref;
            result.ResultObject = new ManagementBusiness.Business.BllPos().UpdateClcard(logicalref, clientref);
            return Ok(result);
        }
        
        [HttpPost("SanalPosLogoyaGonder")]
        public IActionResult SanalPosLogoyaGonder([FromBody]dynamic filtre)
        {
            int logicalref= filtre.logicalref;
            // The lookup and the mapping below run before the try block, so an exception here is
            // not handled by the catch that sets the error result.
            ValvonixPos pos = new ManagementBusiness.Business.Views.BllValvonixPos().GetSingle(a => a.Logicalref == logicalref);
            LogPos.DAL.Models.DPV_TAHSILATLAR dPV = new LogPos.DAL.Models.DPV_TAHSILATLAR
            {
                ID = logicalref,
                ADI_SOYADI = pos.Definition,
                CLIENTREF = pos.Clientref,
                DATE_ = pos.Tarih,
                GENEXP1 = pos.Lineexp,
                CODE = pos.Code,
                DEFINITION_ = pos.Definition,
                DEPARTMENT = (short)pos.Branch.GetValueOrDefault(),
                LOGO_DEPO_ID = 0,
                LOGO_BOLUM_ID = 0,
                SALESMANREF = 0,
                SPECODE = "",
                CITY = "",
                CYPHCODE = "",
                DOCODE = "Sanal Pos",
                GUID = pos.Guid,
                NETTOTAL = pos.Total,
                FICHENO = Guid.NewGuid().ToString("N").Substring(0, 15),
                TRCODE = (short)EnumCariIslemTuru.krediKartiFisi,
                LOGO_BANKA_ID = pos.Bankaref,
                LOGO_POS_ID = pos.Bankaccref,
                LOGO_ISYERI_ID = (short)pos.Branch.GetValueOrDefault()
            };

            // Work done in this scope, including the status update, is committed only if Complete
            // is reached. Leaving the using block without it rolls the transaction back.
            using (System.Transactions.TransactionScope scope = new System.Transactions.TransactionScope())
            {
                try
                {

                    //Hedef sunucu belirleme
                    if (ayarlar["servisTuru"] == "2")
                    {
                        // TRCODE is set above from EnumCariIslemTuru.krediKartiFisi, so the branch
                        // chosen depends only on whether that enum value is 70 or 72.
                        if (dPV.TRCODE == 70 || dPV.TRCODE == 72)
                            result.ResultObject = new ManagementBusiness.Business.BllRestServis().KrediKartiTahsilatOdemeKaydet(dPV);
                        else
                            result.ResultObject = new ManagementBusiness.Business.BllRestServis().NakitTahsilatOdemeKaydet(dPV);
                    }
                    else
                        result.ResultObject = new LogPos.BLL.OperasyonERP().TahsilatlariLogoyaGonder(dPV);

                    // Status becomes 1 only after the send call returns, so a send that throws
                    // leaves the status unchanged.
                    new ManagementBusiness.Business.BllPos().UpdateStatus(dPV.ID, 1);
                    scope.Complete();
                }
                catch (Exception ex)
                {
                    // The error goes back with HTTP 200 through Ok below, so callers must check
                    // ResultCode rather than the HTTP status.
                    result.ResultMessage = ex.Message;
                    result.ResultCode = ResponseResultEnum.Error;
                    result.ResultObject = null;
                    scope.Dispose();
                }
            }
            return Ok(result);

        }
    }
}
