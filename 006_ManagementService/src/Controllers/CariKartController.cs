/*
 * Exposes HTTP endpoints under api/CariKart that read and write account card records, their
 * movements, contacts, detail lists, open invoices, map location and image files. Most actions
 * read a request body (a typed model or a dynamic object), fill defaults for missing fields, and
 * pass the values to a newly created Bll object. They put its return value into the inherited
 * result object, which is sent back with 200 OK. Permission data comes from the inherited yetkiler
 * field, and only the listing action checks it here. Images are stored as files named by
 * logicalref under assets/clcard in the current working directory, shared by GetResim and
 * UploadResim, while CariKodVer queries LogoContext directly to build the next code.
 */
using ManagementBusiness.Business;
using ManagementBusiness.Business.Views;
using ManagementCore.BasicAuthenticationProvider;
using ManagementDataAccess.Models;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Threading.Tasks;

namespace ManagementService.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class CariKartController : ManagementService.Controllers.Base.TBaseController
    {
        public CariKartController(IHttpContextAccessor httpContextAccessor, IBasicAuthenticationProvider basicAuthenticationProvider) : base(httpContextAccessor, basicAuthenticationProvider)
        {

        }

        [HttpPost("CariListele")]
        public IActionResult CariListele([FromBody] CariFiltre filtre)
        {
            // Without the listing permission the response is still 200 OK, carrying the message
            // string in ResultObject instead of data.
            if (!yetkiler.cariYetkileri.CariListeleyebilsin)
            {
                result.ResultObject = "Cari listeleme yetkiniz bulunmuyor!";
            }
            else
            {
                // Null text filters become empty strings, the nullable numbers become -1 and
                // tumunuGetir becomes false; how these defaults are interpreted is left to
                // BllVwCariKart.Listele.
                string aranan = filtre.aranan ?? "";
                string yetkiKodu = filtre.yetkiKodu ?? "";
                string ozelKodu1 = filtre.ozelKodu1 ?? "";
                string ozelKodu2 = filtre.ozelKodu2 ?? "";
                string ozelKodu3 = filtre.ozelKodu3 ?? "";
                string ozelKodu4 = filtre.ozelKodu4 ?? "";
                string ozelKodu5 = filtre.ozelKodu5 ?? "";
                string orderDay = filtre.orderDay ?? "";
                string sehir = filtre.sehir ?? "";
                short firmaTuru = filtre.firmaTuru ?? -1;
                short aktiflik = filtre.aktiflik ?? -1;
                // The posted cariBorcAlacak value is passed as the cariTipi argument.
                int cariTipi = filtre.cariBorcAlacak ?? -1;
                bool tumunuGetir = filtre.tumunuGetir ?? false;

                var query = new BllVwCariKart()
                    .Listele(aranan, yetkiKodu, ozelKodu1, ozelKodu2, ozelKodu3, ozelKodu4, ozelKodu5, orderDay, sehir, firmaTuru, aktiflik, cariTipi, tumunuGetir);

                result.ResultObject = query;
            }

            return Ok(result);
        }

        [HttpPost("CariHareket")]
        public IActionResult CariHareket([FromBody] dynamic filtre)
        {
            // cariId has no default, unlike the fields below, so the body must carry it.
            int cariId = (int)filtre.cariId;
            string aranan = (string)filtre.aranan ?? "";
            // The body fields clSpecode and clCyphcode feed the receiver and sender link code
            // filters.
            string BaglantiKoduAlici = (string)filtre.clSpecode ?? "";
            string BaglantiKoduGonderen = (string)filtre.clCyphcode ?? "";
            // Without tarih1 the range starts at the start of 2000; without tarih2 it ends at
            // 23:59:59 on 31 December of the server's current year.
            DateTime TarihTar1 = (filtre != null && filtre.tarih1 != null) ? (DateTime)filtre.tarih1 : new DateTime(2000, 1, 1);
            DateTime TarihTar2 = (filtre != null && filtre.tarih2 != null) ? (DateTime)filtre.tarih2 : new DateTime(DateTime.Now.Year, 12, 31, 23, 59, 59);
            // personelAdi and salesmanref stay null when absent, so the list call gets no staff or
            // salesman filter value.
            string personelAdi = (filtre != null && filtre.personelAdi != null) ? (string)filtre.personelAdi : null;
            int? salesman = (filtre != null && filtre.salesmanref != null) ? (int?)filtre.salesmanref : null;

            result.ResultObject = new BllVwClfline().Listele(
                aranan, cariId, TarihTar1, TarihTar2, BaglantiKoduAlici, BaglantiKoduGonderen, personelAdi, salesman);

            return Ok(result);
        }

        [HttpPost("CariEkleGuncelle")]
        public IActionResult CariEkleGuncelle([FromBody] LgClcard cari)
        {
            // The posted LgClcard is passed on unchanged; BllCariKart.CariEkleGuncelle decides
            // between adding and updating.
            result.ResultObject = new BllCariKart().CariEkleGuncelle(cari);

            return Ok(result);
        }

        [HttpPost("CariDetayListele")]
        public IActionResult CariDetayListele([FromBody] dynamic filtre)
        {
            // The body field here is Id, passed as agent_Id together with an empty search string.
            int agent_Id = (int)filtre.Id;

            result.ResultObject = new BllValvonixClcardDetail().Listele("", agent_Id);

            return Ok(result);
        }

        [HttpPost("CariDetayliEkstre")]
        public IActionResult CariDetayliEkstre([FromBody] dynamic filtre)
        {
            int agent_Id = (int)filtre.cariId;

            result.ResultObject = new BllValvonixCariDetayliEkstre().CariEkstreGetir(agent_Id);

            return Ok(result);
        }

        /// <summary>
        /// Body model for CariKonumGuncelle; lat and lng are strings and are forwarded exactly as
        /// posted.
        /// </summary>
        public class CariKonum
        {
            public int cariId { get; set; }
            public string lat { get; set; }
            public string lng { get; set; }
        }

        [HttpPost("CariKonumGuncelle")]
        public IActionResult CariKonumGuncelle([FromBody] CariKonum konum)
        {
            int cariId = konum.cariId;
            string lat = konum.lat;
            string lng = konum.lng;

            result.ResultObject = new BllCariKart().CariKonumGuncelle(cariId, lat, lng);

            return Ok(result);
        }

        [HttpPost("KisiEkleGuncelle")]
        public IActionResult KisiEkleGuncelle([FromBody] DvKisiler detay)
        {
            result.ResultObject = new BllKisiler().KisiEkleGuncelle(detay);

            return Ok(result);
        }

        [HttpPost("KisiGetirId")]
        public IActionResult KisiGetirId([FromBody] dynamic filtre)
        {
            int id = (int)filtre.id;

            // Looks up a single contact by its Id through the predicate.
            result.ResultObject = new BllKisiler().GetSingle(a => a.Id == id);

            return Ok(result);
        }

        [HttpPost("KisiListele")]
        public IActionResult KisiListele([FromBody] dynamic filtre)
        {
            int cariId = (int)filtre.cariId;
            // aranan gets no empty-string default here, so a missing field reaches Listele as
            // null.
            string aranan = (string)filtre.aranan;
            // A missing aktiflik is treated as false.
            bool aktiflik = filtre.aktiflik != null ? (bool)filtre.aktiflik : false;

            result.ResultObject = new BllValvonixKisiler().Listele(aranan, cariId, aktiflik);

            return Ok(result);
        }

        [HttpGet("Resim/{logicalref}")]
        public IActionResult GetResim(int logicalref)
        {
            // Candidate paths for the card image, all under assets/clcard in the working
            // directory.
            string path = Path.Combine(Directory.GetCurrentDirectory(), "assets", "clcard", $"{logicalref}.jpg");
            string pngPath = Path.Combine(Directory.GetCurrentDirectory(), "assets", "clcard", $"{logicalref}.png");

            string finalPath = null;

            // Lookup order is .jpg, then .png, then the first file the directory listing returns
            // for logicalref with any other extension.
            if (System.IO.File.Exists(path))
                finalPath = path;
            else if (System.IO.File.Exists(pngPath))
                finalPath = pngPath;
            else if (Directory.Exists(Path.GetDirectoryName(path))) // .jpeg, .gif gibi başka uzantıyla yüklenen resim
                finalPath = Directory.GetFiles(Path.GetDirectoryName(path), $"{logicalref}.*").FirstOrDefault();

            // When no image exists for the record, the shared resimyok.jpg is served instead.
            if (finalPath == null)
                finalPath = Path.Combine(Directory.GetCurrentDirectory(), "assets", "clcard", "resimyok.jpg");

            // The content type comes from the file extension, with application/octet-stream for
            // unknown ones.
            if (!new Microsoft.AspNetCore.StaticFiles.FileExtensionContentTypeProvider().TryGetContentType(finalPath, out string mimeType))
                mimeType = "application/octet-stream";

            // The open stream is handed to File(), whose FileStreamResult writes and then disposes
            // it.
            var stream = new FileStream(finalPath, FileMode.Open, FileAccess.Read);
            return File(stream, mimeType);
        }

        [HttpPost("ResimYukle/{logicalref}")]
        public async Task<IActionResult> UploadResim(int logicalref, IFormFile file)
        {
            // A missing or zero-length upload is rejected before anything on disk changes.
            if (file == null || file.Length == 0)
                return BadRequest("Yüklenecek dosya bulunamadı.");

            // Kayıt yolu
            string folderPath = Path.Combine(Directory.GetCurrentDirectory(), "assets", "clcard");

            // The folder is created on first upload.
            if (!Directory.Exists(folderPath))
                Directory.CreateDirectory(folderPath);

            // Aynı Logicalref.* dosyalarını temizle
            var oldFiles = Directory.GetFiles(folderPath, $"{logicalref}.*");
            // Removing every logicalref.* file first keeps one image per record, so GetResim
            // cannot return an older file with a different extension. Delete failures are
            // swallowed, so a locked old file can remain beside the new one.
            foreach (var old in oldFiles)
            {
                try
                {
                    System.IO.File.Delete(old);
                }
                catch { }
            }

            // The extension is lowercased, so Photo.JPG for record 42 is saved as 42.jpg.
            string ext = Path.GetExtension(file.FileName).ToLower();
            string fileName = $"{logicalref}{ext}";
            string filePath = Path.Combine(folderPath, fileName);

            // Kaydet
            using (var stream = new FileStream(filePath, FileMode.Create))
            {
                await file.CopyToAsync(stream);
            }

            return Ok(new
            {
                message = "Resim başarıyla yüklendi.",
                fileName
            });
        }

        public class PrefixRequest
        {
            public string Prefix { get; set; }
        }

        [HttpPost("CariKodVer")]
        public IActionResult CariKodVer([FromBody] PrefixRequest request)
        {
            // An empty prefix is rejected; the message shows the expected prefix form.
            if (string.IsNullOrEmpty(request.Prefix))
            {
                return BadRequest(new { Message = "Lütfen ön ek giriniz. (120.01)" });
            }

            var prefix = request.Prefix;

            // Logo DB'den
            using var context = new LogoContext();

            // Prefix ile başlayan tüm Code değerleri
            var existingCodes = context.LgClcard
                .Where(x => x.Code != null && x.Code.StartsWith(prefix))
                .Select(x => x.Code)
                .ToList();

            // With no matching codes, numbering starts at 00001.
            if (existingCodes.Count == 0)
            {
                // İlk kod
                result.ResultObject = prefix + "00001";

                return Ok(result);
            }

            // En büyük numarayı bul
            var maxNumber = existingCodes
                .Select(code =>
                {
                    // Only the leading digits after the prefix count. For prefix 120.01, the codes
                    // 120.01007 and 120.01012A give 7 and 12, and a remainder starting with a
                    // non-digit counts as 0. BigInteger parsing does not overflow on long digit
                    // runs.
                    var suffix = new string(code.Substring(prefix.Length)
                                                .TakeWhile(char.IsDigit)
                                                .ToArray());

                    if (!string.IsNullOrEmpty(suffix))
                    {
                        return BigInteger.Parse(suffix);
                    }
                    return (BigInteger)0;
                })
                .OrderByDescending(number => number)
                .FirstOrDefault();

            // Continuing the example, 12 + 1 becomes 00013 and the new code is 120.01013. PadLeft
            // only adds zeros up to five digits, so 99999 + 1 gives the six-digit 100000.
            var newNumber = (maxNumber + 1).ToString().PadLeft(5, '0');
            var newCode = prefix + newNumber;

            result.ResultObject = newCode;

            return Ok(result);
        }

        [HttpPost("CariGetirId")]
        public IActionResult CariGetirId([FromBody] dynamic filtre)
        {
            int id = (int)filtre.id;

            // Looks up a single card by Logicalref from the card view.
            result.ResultObject = new BllVwCariKart().GetSingle(a => a.Logicalref == id);

            return Ok(result);
        }

        [HttpPost("KapanmayanFaturalar")]
        public IActionResult KapanmayanFaturalar([FromBody] dynamic filtre)
        {
            // Both dates are required here, with no default range as in CariHareket.
            int cariId = (int)filtre.cariId;
            var tarih1 = (DateTime)filtre.tarih1;
            var tarih2 = (DateTime)filtre.tarih2;

            // The open invoice list is called with an empty search string.
            result.ResultObject = new BllValvonixKapanmayanFaturalar().Listele("", cariId, tarih1, tarih2);

            return Ok(result);
        }
    }
}
