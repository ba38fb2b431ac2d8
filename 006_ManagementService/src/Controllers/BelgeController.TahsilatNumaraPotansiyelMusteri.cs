/*
 * HTTP POST endpoints for document work, all on the partial BelgeController. Listing and save
 * endpoints pass the request body to a business-layer class and return it wrapped in the shared
 * `result` object. The collection and cheque/note endpoints read `ayarlar["servisTuru"]`. A value
 * of "2" sends the data through `BllRestServis`; any other value sends it through LogPos
 * `OperasyonERP`. The four numbering endpoints share one scheme. Each reads the existing `Ficheno`
 * values from `LogoContext` that match a prefix and `TrCode`, then returns the largest number plus
 * one, zero-padded to the longest existing suffix.
 */
using ManagementBusiness.Business;
using ManagementBusiness.Business.Views;
using ManagementDataAccess.Entities;
using ManagementDataAccess.Models;
using ManagementService.Classes;
using ManagementService.Controllers.Base;
using Microsoft.AspNetCore.Mvc;
using System.Data;
using System.Transactions;

namespace ManagementService.Controllers
{
    public partial class BelgeController : TBaseController
    {
        /// <summary>
        /// Asansör eşleştirmelerini listeler.
        /// </summary>
        [HttpPost("AsansorEkipTakip")]
        public IActionResult AsansorEkipTakip([FromBody] dynamic filtre)
        {
            // The body is bound as `dynamic`, so `aranan` is looked up at runtime and converted to
            // string on assignment; the listing class receives it unchanged.
            string filter = filtre.aranan;
            result.ResultObject = new BllValvonixAsansorEkipTakip().Listele(filter);
            return Ok(result);
        }


        /// <summary>
        /// Same pattern as `AsansorEkipTakip`: the `aranan` search text goes to
        /// `BllValvonixSlsman.Listele` and the list is returned in `result`.
        /// </summary>
        [HttpPost("SatisElemaniListele")]
        public IActionResult SatisElemaniListele([FromBody] dynamic filtre)
        {
            string filter = filtre.aranan;
            result.ResultObject = new BllValvonixSlsman().Listele(filter);
            return Ok(result);
        }

        /// <summary>
        /// Same pattern again, with `BllExtra.Listele` doing the search.
        /// </summary>
        [HttpPost("ExtraListele")]
        public IActionResult ExtraListele([FromBody] dynamic filtre)
        {
            string filter = filtre.aranan;
            result.ResultObject = new BllExtra().Listele(filter);
            return Ok(result);
        }

        [HttpPost("TahsilatEkle")]
        public IActionResult TahsilatEkle([FromBody] LogPos.DAL.Models.DPV_TAHSILATLAR detay)
        {
            // The scope makes any database work that enlists in the ambient transaction commit
            // only if `Complete` is reached.
            using (TransactionScope transaction = new TransactionScope())
            {
                try
                {

                    // Service type "2" selects the REST service path. Every other value, including
                    // a missing setting, goes to the ERP sender in the else branch.
                    if (ayarlar["servisTuru"] == "2")
                    {
                        // Only transaction codes 70 and 72 take the credit card save. Any other
                        // `TRCODE`, for example 71, is saved as cash.
                        if (detay.TRCODE == 70 || detay.TRCODE == 72) //Kredi Kartı Ödeme/Tahsilatı
                        {
                            result.ResultObject = new BllRestServis().KrediKartiTahsilatOdemeKaydet(detay);
                        }
                        else //Nakit Ödeme/Tahsilatı
                        {
                            result.ResultObject = new BllRestServis().NakitTahsilatOdemeKaydet(detay);
                        }
                    }
                    else
                    {
                        result.ResultObject = new LogPos.BLL.OperasyonERP().TahsilatlariLogoyaGonder(detay);
                    }

                    // Completion is only marked here. The commit happens when the using block
                    // disposes the scope, so an exception after this point still skips nothing
                    // already saved.
                    transaction.Complete();
                }
                catch (Exception ex)
                {
                    // On failure the error is reported inside `result` and `ResultObject` is
                    // cleared. The HTTP status is still 200, so callers must check `ResultCode`.
                    result.ResultMessage = ex.Message;
                    result.ResultCode = ResponseResultEnum.Error;
                    result.ResultObject = null;
                    // Disposing without `Complete` rolls back work enlisted in the scope.
                    transaction.Dispose();
                }
            }
            return Ok(result);
        }

        /// <summary>
        /// Logo'ya sipariş fişine karşılık Çek/Senet fişi girer.
        /// </summary>
        [HttpPost("CekSenetEkle")]
        public IActionResult CekSenetEkle([FromBody] TahsilatFiltre filtre)
        {
            try
            {
                int tahsilatTuru = filtre.tahsilatTuru;
                double tutar = filtre.tutar;
                int cariID = filtre.cariID;
                string baslik = filtre.baslik;
                string aciklama = filtre.aciklama;
                int kasaID = filtre.kasaID;
                string fisNo = filtre.fisNo;
                int salesmanRef = filtre.salesmanRef;

                // Type 2 is a collection and maps to status 1; every other type maps to status 2.
                // For example, type 3 gives status 2.
                short status = tahsilatTuru == 2 ? (short)1 : (short)2; // TAHSİLAT ise 1, ÖDEME ise 2

                // Long titles are cut to 40 characters and "..." is appended, so a 50-character
                // title becomes 43 characters. A null title throws here and ends in the BadRequest
                // of the catch block.
                if (baslik.Length > 40)
                {
                    baslik = baslik.Substring(0, 40) + "...";
                }

                // Only types 2 and 3 record anything. Any other type reaches `Ok(result)` without
                // calling a service.
                if (tahsilatTuru == 2 || tahsilatTuru == 3)
                {
                    DateTime vadeTarihi = filtre.vadeTarihi;

                    // On the REST path the whole cheque list is sent along with `tahsilatTuru`. A
                    // missing list is replaced by an empty one rather than rejected.
                    if (ayarlar["servisTuru"] == "2")
                    {
                        List<CekSenetBilgi> cekSenetBilgiList = filtre.CekSenetBilgiList ?? new List<CekSenetBilgi>();
                        result.ResultObject = new BllRestServis().CekSenetTahsilatOdemeKaydet(tutar,
                                                                                              cariID,
                                                                                              status,
                                                                                              baslik,
                                                                                              aciklama,
                                                                                              salesmanRef,
                                                                                              fisNo,
                                                                                              -1,
                                                                                              1,
                                                                                              "",
                                                                                              cekSenetBilgiList,
                                                                                              0,
                                                                                              0,
                                                                                              tahsilatTuru);
                    }
                    else
                    {
                        // The ERP path needs at least one cheque entry and uses only the first
                        // one. Extra entries in the list are not sent.
                        if (filtre.CekSenetBilgiList != null && filtre.CekSenetBilgiList.Count > 0)
                        {
                            result.ResultObject = new LogPos.BLL.OperasyonERP().CekSenetTahsilatOdeme(tutar,
                                                                                              cariID,
                                                                                              status,
                                                                                              baslik,
                                                                                              aciklama,
                                                                                              salesmanRef,
                                                                                              fisNo,
                                                                                              -1,
                                                                                              1,
                                                                                              "",
                                                                                              filtre.CekSenetBilgiList[0],
                                                                                              0,
                                                                                              0);
                        }
                        else
                        {
                            // A missing or empty cheque list returns 400 with a message, and
                            // nothing is saved on this path.
                            return BadRequest(new Response<string>("Çek bilgisi eksik!"));
                        }
                    }
                }

                return Ok(result);
            }
            catch (Exception ex)
            {
                // Unlike `TahsilatEkle`, a failure here returns 400 with the exception message.
                // The error fields are also written to `result`, but that object is not the
                // response.
                result.ResultMessage = ex.Message;
                result.ResultCode = ResponseResultEnum.Error;
                return BadRequest(new Response<string>(ex.Message));
            }
        }

        [HttpPost("TupEkleGuncelle")]
        public IActionResult TupEkleGuncelle([FromBody] DvTupler detay)
        {
            // The body goes straight to `BllTup.TupEkleGuncelle`, which handles both insert and
            // update.
            result.ResultObject = new BllTup().TupEkleGuncelle(detay);
            return Ok(result);
        }

        


        [HttpPost("SiparisNumaraVer")]
        public IActionResult SiparisNumaraVer([FromBody] OnEk request)
        {
            // An empty or null prefix falls back to "SIP".
            string prefix = string.IsNullOrEmpty(request.OnEki) ? "SIP" : request.OnEki;
            int trCode = request.TrCode;
            using var context = new LogoContext();

            // Order headers are filtered by exact `Trcode` and prefix in the query, then the
            // matching numbers are loaded into memory for parsing.
            var numbers = context.LgOrfiche
                                 .Where(x => x.Ficheno != null
                                           && x.Trcode == trCode
                                           && x.Ficheno.StartsWith(prefix))
                                 .Select(x => x.Ficheno)
                                 .ToList();

            // With no match the first number is the prefix plus a nine-digit 1, for example
            // "SIP000000001".
            if (!numbers.Any())
            {
                return Ok(new DataResponse<string>(prefix + "000000001"));
            }

            // En büyük sayısal değeri prefix’i çıkararak bul
            long maxNumberValue = numbers.Select(code =>
                                             {
                                                 // The prefix and leading zeros are removed before
                                                 // parsing. A suffix that is all zeros, non-numeric
                                                 // (as in "SIPA12") or too large for a long counts as
                                                 // 0.
                                                 string numberPart = code.Substring(prefix.Length).TrimStart('0');
                                                 if (!long.TryParse(numberPart, out long v))
                                                     return 0L;
                                                 return v;
                                             })
                                         .OrderByDescending(number => number)
                                         .FirstOrDefault();


            // En güncel uzunluğu bul
            int currentLength = numbers
                .Where(code => code.StartsWith(prefix))
                .Select(code => code.Substring(prefix.Length).Length)
                .OrderByDescending(length => length)
                .FirstOrDefault();

            // Yeni numarayı oluşturup prefix + padded hali
            string nextPart = (maxNumberValue + 1).ToString().PadLeft(currentLength, '0');
            // The result is max+1 padded to the longest suffix. For "SIP000000041" and "SIP7" the
            // max is 41 and the length 9, giving "SIP000000042". If max+1 has more digits than the
            // padding, the number is not cut and simply grows longer.
            return Ok(new DataResponse<string>(prefix + nextPart));
        }

        /// <summary>
        /// Same numbering scheme as `SiparisNumaraVer`, applied to stock slips in `LgStfiche`.
        /// </summary>
        [HttpPost("StokFisNumaraVer")]
        public IActionResult StokFisNumaraVer([FromBody] OnEk request)
        {
            // The default prefix here is "000". Its zeros are part of the prefix, so they are
            // removed as the prefix before any leading zeros are trimmed.
            string prefix = string.IsNullOrEmpty(request.OnEki) ? "000" : request.OnEki;
            int trCode = request.TrCode;
            using var context = new LogoContext();

            var numbers = context.LgStfiche
                                 .Where(x => x.Ficheno != null
                                           && x.Trcode == trCode
                                           && x.Ficheno.StartsWith(prefix))
                                 .Select(x => x.Ficheno)
                                 .ToList();

            if (!numbers.Any())
            {
                // With no match the suffix is seven digits, so the default prefix yields
                // "0000000001".
                return Ok(new DataResponse<string>(prefix + "0000001")); // Exactly 10 characters
            }

            // Find the highest numeric value after removing the prefix
            long maxNumberValue = numbers.Select(code =>
                                             {
                                                 // For "000000123" with prefix "000" the suffix
                                                 // "000123" trims to "123", giving 123.
                                                 string numberPart = code.Substring(prefix.Length).TrimStart('0');
                                                 if (!long.TryParse(numberPart, out long v))
                                                     return 0L;
                                                 return v;
                                             })
                                         .OrderByDescending(number => number)
                                         .FirstOrDefault();

            // 2) En uzun kalan uzunluğu (prefix'ten sonraki) bul
            int currentLength = numbers
                .Where(code => code.StartsWith(prefix))
                .Select(code => code.Substring(prefix.Length).Length)
                .OrderByDescending(length => length)
                .FirstOrDefault();

            // 3) Yeni numarayı üret: prefix + padded sayı
            string nextPart = (maxNumberValue + 1).ToString().PadLeft(currentLength, '0');
            // Continuing the example, the longest suffix length is 6, so the next number is "000"
            // + "000124".
            return Ok(new DataResponse<string>(prefix + nextPart));
        }

        /// <summary>
        /// Same numbering scheme, applied to invoices in `LgInvoice`, with "DAVF" as the default
        /// prefix.
        /// </summary>
        [HttpPost("FaturaNumaraVer")]
        public IActionResult FaturaNumaraVer([FromBody] OnEk request)
        {
            string prefix = string.IsNullOrEmpty(request.OnEki) ? "DAVF" : request.OnEki;
            int trCode = request.TrCode;
            using var context = new LogoContext();

            var numbers = context.LgInvoice
                                 .Where(x => x.Ficheno != null
                                           && x.Trcode == trCode
                                           && x.Ficheno.StartsWith(prefix))
                                 .Select(x => x.Ficheno)
                                 .ToList();

            if (!numbers.Any())
            {
                // With no match, the default prefix gives "DAVF000000001".
                return Ok(new DataResponse<string>(prefix + "000000001"));
            }

            // En büyük sayısal değeri prefix’i çıkararak bul
            long maxNumberValue = numbers.Select(code =>
                                             {
                                                 string numberPart = code.Substring(prefix.Length).TrimStart('0');
                                                 if (!long.TryParse(numberPart, out long v))
                                                     return 0L;
                                                 return v;
                                             })
                                         .OrderByDescending(number => number)
                                         .FirstOrDefault();


            // En güncel uzunluğu bul
            int currentLength = numbers
                .Where(code => code.StartsWith(prefix))
                .Select(code => code.Substring(prefix.Length).Length)
                .OrderByDescending(length => length)
                .FirstOrDefault();

            // Yeni numarayı oluşturup prefix + padded hali
            string nextPart = (maxNumberValue + 1).ToString().PadLeft(currentLength, '0');
            // For example, if "DAVF000000099" is the highest invoice, the result is
            // "DAVF000000100".
            return Ok(new DataResponse<string>(prefix + nextPart));
        }

        /// <summary>
        /// Same numbering scheme, but over `DvOrderfiches`. It shares the "SIP" default with
        /// `SiparisNumaraVer` even though it reads a different table.
        /// </summary>
        [HttpPost("TeklifNumaraVer")]
        public IActionResult TeklifNumaraVer([FromBody] OnEk request)
        {
            string prefix = string.IsNullOrEmpty(request.OnEki) ? "SIP" : request.OnEki;
            int trCode = request.TrCode;
            using (var context = new LogoContext())
            {
                // Numbers containing "_R" are excluded, so they affect neither the maximum nor the
                // padding length.
                var numbers = context.DvOrderfiches
                                     .Where(x => x.Ficheno != null
                                               && x.Trcode == trCode
                                               && x.Ficheno.StartsWith(prefix)
                                               && !x.Ficheno.Contains("_R"))
                                     .Select(x => x.Ficheno)
                                     .ToList();

                if (!numbers.Any())
                {
                    // Başlangıç: prefix + 9 karakterlik sayı
                    return Ok(new DataResponse<string>(prefix + "000000001"));
                }

                // Mevcut numaranın prefix’ten sonraki kısmını ayır, sayıya çevir
                long maxNumberValue = numbers.Select(code =>
                                           {
                                               // For "SIP000000015_R" this step is never reached,
                                               // because the filter above already removed it.
                                               string numberPart = code.Substring(prefix.Length).TrimStart('0');
                                               if (!long.TryParse(numberPart, out long v))
                                                   return 0L;
                                               return v;
                                           })
                                           .OrderByDescending(number => number)
                                           .FirstOrDefault();

                // En uzun kalan uzunluğu bul
                int currentLength =
                    numbers.Select(code => code.Substring(prefix.Length).Length)
                           .OrderByDescending(length => length)
                           .FirstOrDefault();

                // For "SIP000000015" and "SIP000000009" the result is "SIP000000016", the 15
                // raised by one and padded to 9 digits.
                string nextPart = (maxNumberValue + 1).ToString().PadLeft(currentLength, '0');
                return Ok(new DataResponse<string>(prefix + nextPart));
            }
        }

        [HttpPost("TeslimatSevket")]
        public IActionResult TeslimatSevket([FromBody] teslimatSevk teslimat)
        {
            // The body fields are copied to locals and passed on in the order id, `controlInfo`,
            // `genexp5`, `genexp6`. This order differs from the order in which they are read.
            int id = teslimat.id;
            string genexp5 = teslimat.genexp5;
            string genexp6 = teslimat.genexp6;
            short controlInfo = teslimat.controlInfo;

            // The shipment update itself is done by `BllStfiche.sevkiyatTeslim`, and its return
            // value is placed in `result`.
            result.ResultObject = new BllStfiche().sevkiyatTeslim(id, controlInfo, genexp5, genexp6);
            return Ok(result);
        }


        #region Potansiyel Müşteri

        [HttpPost("PotansiyelMusteriListele")]
        public IActionResult PotansiyelMusteriListele([FromBody] dynamic filtre)
        {
            // The JSON names `aranan`, `sector`, `ozelkod` and `yetkikodu` are read dynamically
            // and passed as search text, sector code, special code and authority code.
            string aranan = filtre.aranan;
            string sektorKodu = filtre.sector;
            string ozelkod = filtre.ozelkod;
            string yetkiKodu = filtre.yetkikodu;

            result.ResultObject = new BllDvPtCustomer().CustomerListele(aranan, sektorKodu, ozelkod, yetkiKodu);
            return Ok(result);
        }

        [HttpPost("PotansiyelMusteriEkle")]
        public IActionResult PotansiyelMusteriEkle([FromBody] DvPtCustomer detay)
        {
            // One endpoint serves both insert and update of a potential customer, since
            // `EkleGuncelle` receives the full entity.
            result.ResultObject = new BllDvPtCustomer().EkleGuncelle(detay);
            return Ok(result);
        }

        [HttpPost("PotansiyelMusteriBilgiGuncelle")]
        public IActionResult PotansiyelMusteriBilgiGuncelle([FromBody] DvPtCustomer detay)
        {
            // The entity is passed to `GuncellePlaceId`, and its return value becomes
            // `ResultObject`.
            result.ResultObject = new BllDvPtCustomer().GuncellePlaceId(detay);
            return Ok(result);
        }

        #endregion
    }
}
