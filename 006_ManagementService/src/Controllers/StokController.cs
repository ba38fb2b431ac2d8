/*
 * Serves the stock (item) endpoints under api/Stok: listing and filtering items, warehouse
 * quantities, serial/lot data, prices, recipes, barcodes and stock movements, plus reading and
 * writing item images on disk under assets/items below the current working directory. Most POST
 * actions read a filter body, replace missing fields with defaults, create a business object for
 * the request, and put its return value in the base controller's result object before returning it
 * with Ok. Only the two list actions check permissions through yetkiler. Images use two layouts: a
 * single file named by id directly in assets/items, and a per-id folder that can hold any number
 * of files.
 */
using ManagementBusiness.Business;
using ManagementBusiness.Business.Views;
using ManagementCore.BasicAuthenticationProvider;
using ManagementDataAccess.Models;
using ManagementService.Controllers.Base;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.VisualBasic;
using NReco.PdfGenerator;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;

namespace ManagementService.Controllers
{
    /// <summary>
    /// By the [controller] token convention, the route resolves to api/Stok, so each action path
    /// below is appended to that prefix.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    public class StokController : TBaseController
    {
        /// <summary>
        /// Forwards both dependencies to TBaseController, which supplies the yetkiler and result
        /// members that the actions use.
        /// </summary>
        public StokController(IHttpContextAccessor httpContextAccessor, IBasicAuthenticationProvider basicAuthenticationProvider) : base(httpContextAccessor, basicAuthenticationProvider)
        {
        }

        #region Gets
        [HttpPost("StokListele")]
        public IActionResult StokListele([FromBody] StokFiltre filtre)
        {
            // The gate reads the account listing permission CariListeleyebilsin. When it is false,
            // the refusal text takes the list's place in ResultObject and the response is still
            // 200 through Ok.
            if (!yetkiler.cariYetkileri.CariListeleyebilsin)
            {
                result.ResultObject = "Cari listeleme yetkiniz bulunmuyor!";
            }
            else
            {
                // Null filter fields become empty strings, -1 or false, so Listele always receives
                // non-null values.
                string aranan = filtre.aranan ?? "";
                string yetkiKodu = filtre.yetkiKodu ?? "";
                string ozelKodu1 = filtre.ozelKodu1 ?? "";
                string ozelKodu2 = filtre.ozelKodu2 ?? "";
                string ozelKodu3 = filtre.ozelKodu3 ?? "";
                string ozelKodu4 = filtre.ozelKodu4 ?? "";
                string ozelKodu5 = filtre.ozelKodu5 ?? "";
                string grupKodu = filtre.grupKodu ?? "";
                Int16 firmaTuru = filtre.firmaTuru ?? -1;
                Int16 aktiflik = filtre.aktiflik ?? -1;
                bool tumunuGetir = filtre.tumunuGetir ?? false;
                bool sadeceAnabirim = filtre.sadeceAnabirim ?? false;

                // Listele takes aktiflik last, after tumunuGetir and sadeceAnabirim, so the
                // argument order differs from the declarations above. Keep it aligned when adding
                // parameters.
                result.ResultObject = new BllDvItems().Listele(aranan, yetkiKodu, ozelKodu1, ozelKodu2, ozelKodu3, ozelKodu4, ozelKodu5, grupKodu, firmaTuru, tumunuGetir, sadeceAnabirim, aktiflik);
            }

            return Ok(result);
        }

        [HttpPost("StokListeleWarehouse")]
        public IActionResult StokListeleWarehouse([FromBody] StokFiltreWarehouse filtre)
        {
            if (!yetkiler.cariYetkileri.CariListeleyebilsin)
            {
                result.ResultObject = "Cari listeleme yetkiniz bulunmuyor!";
            }
            else
            {
                string aranan = filtre.aranan ?? "";
                // depoId is taken without a ?? fallback, unlike the other fields, so it must
                // already convert to int.
                int depoId = filtre.depoId;
                string yetkiKodu = filtre.yetkiKodu ?? "";
                string ozelKodu1 = filtre.ozelKodu1 ?? "";
                string ozelKodu2 = filtre.ozelKodu2 ?? "";
                string ozelKodu3 = filtre.ozelKodu3 ?? "";
                string ozelKodu4 = filtre.ozelKodu4 ?? "";
                string ozelKodu5 = filtre.ozelKodu5 ?? "";
                string grupKodu = filtre.grupKodu ?? "";
                Int16 firmaTuru = filtre.firmaTuru ?? -1;
                Int16 aktiflik = filtre.aktiflik ?? -1;
                bool tumunuGetir = filtre.tumunuGetir ?? false;
                bool sadeceAnabirim = filtre.sadeceAnabirim ?? false;

                result.ResultObject = new BllDvItemsWarehouse().Listele(aranan, depoId, yetkiKodu, ozelKodu1, ozelKodu2, ozelKodu3,
                    ozelKodu4, ozelKodu5, grupKodu, firmaTuru, tumunuGetir, sadeceAnabirim, aktiflik);
            }

            return Ok(result);
        }

        [HttpPost("StokListeleProc")]
        public async Task<IActionResult> StokListeleProc([FromBody] dynamic filtre)
        {
            try
            {
                // Fields of a dynamic body are converted at run time. A missing or mistyped stokId
                // throws, and the catch below turns that into a 400 with "Hata: " plus the
                // message.
                int stokId = filtre.stokId;
                string clientCode = filtre.clientCode ?? "";
                string clSpecode = filtre.clSpecode ?? "";
                string clCyphcode = filtre.clCyphcode ?? "";



                var bllDvItemProc = new BllDvItemsProc();
                var items = await bllDvItemProc.GetDvItemsProcAsync(stokId, clientCode, clSpecode, clCyphcode);

                // The items go back bare, not wrapped in result as most other actions do.
                return Ok(items);
            }
            catch (Exception ex)
            {
                return BadRequest("Hata: " + ex.Message);
            }
        }
        [HttpPost("DepoMiktarListele")]
        public IActionResult DepoMiktarListele([FromBody] dynamic filtre)
        {
            // Not inside a try, so a bad stokId escapes this action as an exception.
            int stokId = filtre.stokId;

            // The first argument is always an empty string here, so stokId is the only per-request
            // value.
            result.ResultObject = new BllDvItemsWarehouse().depoMiktarListele("",stokId);

            return Ok(result);
        }

        [HttpPost("SeriLotListele")]
        public IActionResult SeriLotListele([FromBody] dynamic filtre)
        {
            int islemTip = filtre.islemTip;
            int stokId = filtre.stokId;
            // aranan is passed as sent, without the empty-string fallback used elsewhere.
            string aranan = filtre.aranan;

            result.ResultObject = new BllValvonixSeriLot().Listele(aranan, stokId, islemTip);

            return Ok(result);
        }

        [HttpPost("BarkodEkle")]
        public IActionResult BarkodEkle([FromBody] LgUnitbarcode barkod)
        {

            // The bound barcode entity goes to BarkodOlustur unchanged, and its return value
            // becomes ResultObject.
            result.ResultObject = new BllBarkod().BarkodOlustur(barkod);

            return Ok(result);
        }

        [HttpPost("FiyatListele")]
        public IActionResult FiyatListele([FromBody] dynamic filtre)
        {
            // Each missing id falls back to -1. The fiyatTipi fallback is cast to Int16 so the
            // run-time conversion to the Int16 local needs no narrowing from int.
            int stokId = filtre.stokId ?? -1;
            Int16 fiyatTipi = filtre.fiyatTipi ?? (Int16)(-1);
            int fiyatId = filtre.fiyatId ?? -1;

            result.ResultObject = new BllFiyat().Listele(stokId, fiyatTipi, fiyatId);

            return Ok(result);
        }

        [HttpPost("FiyatEkleGuncelle")]
        public IActionResult FiyatEkleGuncelle([FromBody] LgPrclist price)
        {

            result.ResultObject = new BllFiyat().FiyatEkleGuncelle(price);

            return Ok(result);
        }

        [HttpPost("TopluFiyatGuncelle")]
        public IActionResult TopluFiyatGuncelle([FromBody] List<EntFiyatliUrun> fiyatliUrunListesi)
        {

            // The whole list goes to the business layer in a single call.
            result.ResultObject = new BllFiyat().TopluFiyatGuncelle(fiyatliUrunListesi);

            return Ok(result);

        }

        [HttpPost("ReceteListele")]
        public IActionResult ReceteListele([FromBody] dynamic filtre)
        {
            string aranan = filtre.aranan ?? "";

            result.ResultObject = new BllValvonixCost().Listele(aranan);

            return Ok(result);
        }

        [HttpPost("ReceteDetayListele")]
        public IActionResult ReceteDetayListele([FromBody] dynamic filtre)
        {
            // Mid has no fallback, so the body must carry a value that converts to int.
            int Mid = filtre.Mid;

            result.ResultObject = new BllValvonixCostDetail().Listele("", Mid);

            return Ok(result);
        }

        [HttpPost("FiyatGor")]
        public IActionResult FiyatGor([FromBody] dynamic filtre)
        {
            string aranan = filtre.aranan ?? "";

            // Only the search text is forwarded, with "" when absent.
            result.ResultObject = new BllValvonixFiyatGor().UrunGetir(aranan);

            return Ok(result);
        }

        [HttpPost("HizliUretim")]
        public IActionResult HizliUretim([FromBody] dynamic filtre)
        {
            string aranan = filtre.aranan ?? "";

            // Same shape as FiyatGor, backed by the quick-production lookup.
            result.ResultObject = new BllValvonixHizliUretim().HizliUretimGetir(aranan);

            return Ok(result);
        }

        [HttpPost("SeriLotEkle")]
        public IActionResult SeriLotEkle([FromBody] LgSerilotn detay)
        {

            // The bound serial/lot entity is forwarded unchanged.
            result.ResultObject = new BllSeriLotEkle().SeriLotEkle(detay);

            return Ok(result);
        }
        #endregion

        #region Resim Islemleri
        [HttpGet("Resim/{logicalref}")]
        public IActionResult GetResim(int logicalref)
        {

            // Dosya yolu
            var jpgPath = Path.Combine(Directory.GetCurrentDirectory(), "assets", "items", $"{logicalref}.jpg");
            // The single-file layout is used: assets/items/{logicalref}.jpg or .png, not the
            // per-id folder.
            var pngPath = Path.Combine(Directory.GetCurrentDirectory(), "assets", "items", $"{logicalref}.png");

            string filePath = null;

            // Hangisi mevcutsa onu kullan
            if (System.IO.File.Exists(jpgPath))
            {
                // jpg wins when both exist. For example, for logicalref 42 with only 42.png
                // present, the png path is chosen.
                filePath = jpgPath;
            }
            else if (System.IO.File.Exists(pngPath))
            {
                filePath = pngPath;
            }

            if (filePath == null)
            {
                string notFoundPath = Path.Combine(Directory.GetCurrentDirectory(), "assets", "items", $"resimyok.jpg");
                // Without a match, resimyok.jpg is served, so that placeholder file must exist for
                // the FileStream to open.
                filePath = notFoundPath;
            }

            // Uzantıya göre MIME type belirle
            var mimeType = filePath.EndsWith(".jpg") ? "image/jpeg" : "image/png";

            var stream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            // The MIME type comes from the ".jpg" suffix check, so the placeholder is sent as
            // image/jpeg. File takes ownership of the stream and disposes it after writing the
            // response.
            return File(stream, mimeType);
        }


        [HttpPost("ResimEkle")]
        public IActionResult ResimEkle([FromBody] ResimYukleRequest data)
        {
            try
            {
                // Base64 prefix'ini temizle (örneğin: data:image/png;base64,...)
                string base64 = data.Base64Resim;
                // A data URL such as "data:image/png;base64,AAAA" splits at the comma, and index 1
                // keeps only "AAAA". A bare Base64 string passes through unchanged.
                if (base64.Contains(","))
                    base64 = base64.Split(',')[1];

                // Base64'ü byte array'e çevir
                byte[] imageBytes = Convert.FromBase64String(base64);

                // Dosya adı ve yol
                string fileName = $"{data.Id}.jpg";
                // Always saved as {Id}.jpg in assets/items, which is the path GetResim tries
                // first, so GetResim then serves the image as image/jpeg.
                string path = Path.Combine(Directory.GetCurrentDirectory(), "assets", "items", fileName);

                // Dosyayı kaydet
                System.IO.File.WriteAllBytes(path, imageBytes);

                result.ResultObject = new
                {
                    Message = "Resim kaydedildi",
                    FileName = fileName
                };

                return Ok(result);
            }
            catch (Exception ex)
            {
                // Invalid Base64 or a null Base64Resim throws and ends up here. The message goes
                // in ResultObject and the response is 400.
                result.ResultMessage = null;
                result.ResultObject = ex.Message;
                return BadRequest(result);
            }
        }

        [HttpPost("ResimSil")]
        public IActionResult ResimSil([FromBody] dynamic filtre)
        {
            try
            {
                int logicalref = filtre.logicalref;
                string dosyaAdi = filtre.dosyaAdi;
                // Works on the per-id folder layout used by GetResimler and UploadResim, not on
                // the single file that ResimEkle writes.
                string logicalrefKlasoru = Path.Combine(Directory.GetCurrentDirectory(), "assets", "items", logicalref.ToString());
                // Path.GetFileName keeps only the last segment, so "a/b/x.jpg" becomes "x.jpg"
                // inside the logicalref folder.
                string dosyaYolu = Path.Combine(logicalrefKlasoru, Path.GetFileName(dosyaAdi));

                if (System.IO.File.Exists(dosyaYolu))
                {
                    System.IO.File.Delete(dosyaYolu);
                    result.ResultObject = "Resim silindi: " + dosyaAdi;
                    return Ok(result);
                }

                result.ResultObject = "Dosya bulunamadı.";
                // A missing file gives 404 with the message in ResultObject.
                return NotFound(result);
            }
            catch (Exception ex)
            {
                // Conversion or IO failures give 400 with "Hata oluştu" and the exception message.
                result.ResultMessage = "Hata oluştu";
                result.ResultObject = ex.Message;
                return BadRequest(result);
            }
        }


        #endregion

        #region Stok Hareketleri
        [HttpPost("StokHareketleri")]
        public IActionResult StokHareketleri([FromBody] dynamic filtre)
        {
            string aranan = filtre.aranan ?? "";
            // Each filter stays null when absent. In the Where below, a null local makes its
            // condition true for every row, so only the supplied filters narrow the query.
            int? stockref = filtre?.stockref != null ? (int?)filtre.stockref : null;
            int? clientref = filtre?.clientref != null ? (int?)filtre.clientref : null;
            int? sourceindex = filtre?.sourceindex != null ? (int?)filtre.sourceindex : null;
            int? salesmanref = filtre?.salesmanref != null ? (int?)filtre.salesmanref : null;
            // The request field is itmGrpcode, not grpcode.
            string? grpcode = filtre?.itmGrpcode != null ? (string?)filtre?.itmGrpcode : null;
            int? month = filtre?.month != null ? (int?)filtre.month : null;
            bool? sadeceBugun = filtre?.sadeceBugun != null ? (bool?)filtre.sadeceBugun : null;

            // The context is disposed at the end of this block, so ToList must run inside it.
            using (LogoContext _context = new())
            {
                var q = _context.ValvonixStline.AsQueryable();

                // Filtreleri sırasıyla bakan null ya data geliyorsa filtre uygula

                q = q.Where(a =>
                (string.IsNullOrEmpty(aranan) || a.ItmName.Contains(aranan) || a.ItmCode.Contains(aranan) || a.Ficheno.Contains(aranan)) &&
                (stockref == null || a.Stockref == stockref) &&
                (clientref == null || a.Clientref == clientref) &&
                (sourceindex == null || a.Sourceindex == sourceindex) &&
                (salesmanref == null || a.SalesmanRef == salesmanref) &&
                (grpcode == null || a.ItmGrpcode == grpcode) &&
                (month == null || a.Date.HasValue && a.Date.Value.Month == month));


                // Added as a second Where, so it combines with month by AND. For example, month 3
                // with sadeceBugun true only returns rows when today falls in March.
                // DateTime.Today is the server's local date.
                if (sadeceBugun == true)
                {
                    DateTime today = DateTime.Today;
                    q = q.Where(a => a.Date.HasValue && a.Date.Value.Date == today);
                }

                result.ResultObject = q.ToList();
            }

            return Ok(result);
        }
        #endregion

        #region Stok Detay
        [HttpPost("StokGetirId")]
        public IActionResult StokGetirId([FromBody] dynamic filtre)
        {

            int id = filtre.id;


            // GetSingle filters on StokId with the converted id, and its result becomes
            // ResultObject as returned.
            result.ResultObject = new BllDvItems().GetSingle(a => a.StokId == id);

            return Ok(result);
        }

        #endregion

        #region Stok Grup Listesi
        [HttpPost("StokGrupListele")]
        public IActionResult StokGrupListele()
        {

            // Takes no body and returns the group codes from the business layer.
            result.ResultObject = new BllDvItems().ListeleGrupKodlari();

            return Ok(result);
        }

        #endregion

        #region Resimler
        [HttpGet("Resimler/{logicalref}")]
        public IActionResult GetResimler(int logicalref)
        {
            // Reads the per-id folder that UploadResim writes.
            string folderPath = Path.Combine(Directory.GetCurrentDirectory(), "assets", "items", logicalref.ToString());
            string noImagePath = Path.Combine(Directory.GetCurrentDirectory(), "assets", "items", "resimyok.jpg");

            var resimler = new List<object>();

            var desteklenenUzantilar = new[] { ".jpg", ".jpeg", ".png", ".bmp", ".gif", ".webp" };

            if (Directory.Exists(folderPath))
            {
                // Extensions are lowercased before comparison, so "PHOTO.JPG" is included. Files
                // with other extensions are skipped.
                var dosyalar = Directory.GetFiles(folderPath)
                    .Where(f => desteklenenUzantilar.Contains(Path.GetExtension(f).ToLower()))
                    .ToList();

                foreach (var dosya in dosyalar)
                {
                    // Each file is read fully into memory, and Base64 text is about a third larger
                    // than the bytes.
                    byte[] fileBytes = System.IO.File.ReadAllBytes(dosya);
                    string ext = Path.GetExtension(dosya).ToLower();
                    string mimeType = ext switch
                    {
                        ".jpg" => "image/jpeg",
                        ".jpeg" => "image/jpeg",
                        ".png" => "image/png",
                        ".bmp" => "image/bmp",
                        ".gif" => "image/gif",
                        ".webp" => "image/webp",
                        _ => "application/octet-stream"
                    };

                    // For example, a .png produces "data:image/png;base64,..." that a browser can
                    // use directly as an image source.
                    string base64Image = $"data:{mimeType};base64,{Convert.ToBase64String(fileBytes)}";

                    resimler.Add(new
                    {
                        fileName = Path.GetFileName(dosya),
                        imageBase64 = base64Image
                    });
                }
            }

            // A missing or empty folder yields the placeholder as the only entry. If the
            // placeholder is also missing, an empty list is returned.
            if (resimler.Count == 0 && System.IO.File.Exists(noImagePath))
            {
                byte[] noImageBytes = System.IO.File.ReadAllBytes(noImagePath);
                string base64Image = $"data:image/jpeg;base64,{Convert.ToBase64String(noImageBytes)}";
                resimler.Add(new
                {
                    fileName = "resimyok.jpg",
                    imageBase64 = base64Image
                });
            }

            // The bare list is returned, not the result wrapper.
            return Ok(resimler);
        }

        [HttpPost("ResimYukle/{logicalref}")]
        public async Task<IActionResult> UploadResim(int logicalref, IFormFile dosya)
        {
            // dosya binds from the multipart form. A missing or zero-byte file gives 400 before
            // any disk access.
            if (dosya == null || dosya.Length == 0)
                return BadRequest("Geçerli bir dosya yükleyin.");

            string logicalrefKlasoru = Path.Combine(Directory.GetCurrentDirectory(), "assets", "items", logicalref.ToString());
            if (!Directory.Exists(logicalrefKlasoru))
                Directory.CreateDirectory(logicalrefKlasoru);

            // Benzersiz dosya adı oluştur
            var uzanti = Path.GetExtension(dosya.FileName);
            // The name is the current tick count plus the original extension, for example
            // "638000000000000000.PNG" from "foto.PNG". The extension is not checked here, so
            // unsupported types are saved but GetResimler skips them.
            var yeniDosyaAdi = $"{DateTime.Now.Ticks}{uzanti}";

            var hedefYol = Path.Combine(logicalrefKlasoru, yeniDosyaAdi);

            // FileMode.Create overwrites any file that already has the same name.
            using (var stream = new FileStream(hedefYol, FileMode.Create))
            {
                await dosya.CopyToAsync(stream);
            }

            return Ok(new { Message = "Resim başarıyla yüklendi", FileName = yeniDosyaAdi });
        }

        #endregion
    }
}
