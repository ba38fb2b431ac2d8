/*
 * Exposes HTTP endpoints under api/[controller] that return lookup lists read through LogoContext,
 * hand document, log, setting and category work to business classes, run stored procedures, list
 * backup files, send mail and work out the next document number for three kinds of records. Most
 * endpoints open their own LogoContext for the request, filter one entity set, put the list into
 * the inherited result's ResultObject and return 200 with it. The two stored-procedure endpoints
 * read the connection string from the Ortak settings dictionary and open a SqlConnection directly
 * instead of using the context. The three number endpoints share one routine: gather existing
 * codes that start with a prefix, take the largest numeric suffix, add one and left-pad it with
 * zeros.
 */
using ManagementBusiness.Business;
using ManagementBusiness.Business.Views;
using ManagementDataAccess;
using ManagementDataAccess.Entities;
using ManagementCore.BasicAuthenticationProvider;
using ManagementService.Controllers.Base;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using ManagementDataAccess.Models;
using Microsoft.Data.SqlClient;
using System.Data;
using System.Net;
using System.Net.Mail;
using Microsoft.EntityFrameworkCore;
using ManagementCore;


namespace ManagementService.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class TanimlarController : TBaseController
    {
        /// <summary>
        /// Keeps no state of its own and passes both dependencies on to TBaseController.
        /// </summary>
        public TanimlarController(IHttpContextAccessor httpContextAccessor, IBasicAuthenticationProvider basicAuthenticationProvider) : base(httpContextAccessor, basicAuthenticationProvider)
        {

        }

        [HttpPost("DepoListesi")]
        public IActionResult DepoListesi()
        {
            using LogoContext context = new LogoContext();
            // LogoContext.firmaNo is a static string parsed with int.Parse, so a value that is not
            // numeric throws FormatException; nothing here catches it.
            result.ResultObject = context.LCapiWhouse.Where(a => a.Firmnr == int.Parse(LogoContext.firmaNo)).ToList();
            return Ok(result);

        }

        [HttpPost("OdemePlanListesi")]
        public IActionResult OdemePlanListesi()
        {
            using LogoContext context = new LogoContext();
            // Only plans whose Active field equals 0 are returned; the bank, cash and
            // shipping-address lists below use the same Active == 0 filter.
            result.ResultObject = context.LgPayplans.Where(a => a.Active == 0).ToList();
            return Ok(result);
        }

        [HttpPost("LogoKullaniciListesi")]
        public IActionResult LogoKullaniciListesi()
        {
            using LogoContext context = new LogoContext();
            // No filter is applied, so every row of the set is returned.
            result.ResultObject = context.LCapiusers.ToList();
            return Ok(result);
        }

        [HttpPost("FirmaBilgileri")]
        public IActionResult FirmaBilgileri()
        {
            Ortak ortak = new Ortak();
            var list = ortak.ayarlar();
            // The settings dictionary from ayarlar is sent back without its connectionString
            // entry; if the key is absent, Remove simply returns false and the list is returned as
            // is.
            list.Remove("connectionString");
            result.ResultObject = list;
            return Ok(result);
        }

        [HttpPost("TasarimListesi")]
        public IActionResult TasarimListesi([FromBody] tasarimParameter request)
        {
            using LogoContext context = new LogoContext();

            int modulId = request.modulId;

            // The list holds only rows whose ModulId equals the modulId in the request body.
            var list = context.DvTasarims
                .Where(t => t.ModulId == modulId)
                .ToList();

            result.ResultObject = list;

            return Ok(result);
        }

        [HttpPost("YedekAl")]
        public IActionResult YedekAl()
        {
            try
            {
                Ortak ortak = new();
                var dict = ortak.ayarlar();
                // A missing key and an empty value are handled the same way: both end in the 500
                // response below.
                var connectionString = dict.ContainsKey("connectionString") ? dict["connectionString"] : null;

                if (string.IsNullOrEmpty(connectionString))
                {
                    return StatusCode(500, new { message = "Veritabanı bağlantı dizesi bulunamadı." });
                }
                using (var connection = new SqlConnection(connectionString))
                {
                    connection.Open();

                    // Runs the DavBackup procedure with no parameters; ExecuteNonQuery blocks
                    // until the procedure finishes or the default SqlCommand timeout of 30 seconds
                    // runs out.
                    using (var command = new SqlCommand("DavBackup", connection))
                    {
                        command.CommandType = CommandType.StoredProcedure;
                        command.ExecuteNonQuery();
                    }

                    return Ok(new { message = "Yedek alma işlemi başarıyla tamamlandı." });
                }
            }
            catch (Exception ex)
            {
                // Failures when opening the connection or running the procedure become a 500 that
                // carries the exception message.
                return StatusCode(500, new { message = "Yedek alma sırasında hata oluştu.", error = ex.Message });
            }
        }

        [HttpGet("YedekListele")]
        public IActionResult YedekDosyalariniListele()
        {
            try
            {
                // Yedeklerin bulunduğu klasör yolu
                var yedekKlasoru = "C:\\Backup";

                // A missing folder gives 404 rather than an empty list.
                if (!Directory.Exists(yedekKlasoru))
                {
                    return NotFound(new { message = "Yedek dosyalarının bulunduğu klasör bulunamadı." });
                }

                // Yedek dosyalarını listele
                var dosyalar = Directory.GetFiles(yedekKlasoru)
                    .Select(f => Path.GetFileName(f))  // Dosya adını al
                    .Take(50) // İlk 50 dosyayı al
                    .ToList();

                // Only the top folder is read, not subfolders, and Take(50) keeps the first 50
                // names in the order Directory.GetFiles returns them, which is not sorted.
                return Ok(new { files = dosyalar });
            }
            catch (Exception ex)
            {
                return StatusCode(500, new { message = "Dosyalar listelenirken hata oluştu", error = ex.Message });
            }
        }

        [HttpPost("SpecodeListele")]
        public IActionResult SpecodeListele([FromBody] dynamic filtre)
        {
            var arama = (string)filtre.aranan;

            // The search text from the body's aranan property goes unchanged to
            // BllSpecodes.Listele.
            result.ResultObject = new BllSpecodes().Listele(arama);

            return Ok(result);
        }

        [HttpPost("BankaListesi")]
        public IActionResult BankaListesi()
        {
            using LogoContext context = new LogoContext();
            // Returns accounts that have Active equal to 0 and whose Specode is exactly "POS".
            result.ResultObject = context.LgBankaccs.Where(a => a.Active == 0 && a.Specode == "POS").ToList();
            return Ok(result);
        }

        [HttpPost("KasaListesi")]
        public IActionResult KasaListesi()
        {
            using LogoContext context = new LogoContext();
            result.ResultObject = context.LgKscards.Where(a => a.Active == 0).ToList();
            return Ok(result);
        }

        [HttpPost("Maliyetlendir")]
        public IActionResult Maliyetlendir()
        {
            try
            {
                Ortak ortak = new();
                var dict = ortak.ayarlar();

                var firmaNo = LogoContext.firmaNo;
                var connectionString = dict.ContainsKey("connectionString") ? dict["connectionString"] : null;

                // The procedure name is built from the company number, so a firmaNo of "1" calls
                // "Dav_1_Maliyetlendir".
                string procName = "Dav_" + firmaNo + "_Maliyetlendir";


                if (string.IsNullOrEmpty(connectionString))
                {
                    return StatusCode(500, new { message = "Veritabanı bağlantı dizesi bulunamadı." });
                }
                using (var connection = new SqlConnection(connectionString))
                {
                    connection.Open();

                    using (var command = new SqlCommand(procName, connection))
                    {
                        command.CommandType = CommandType.StoredProcedure;
                        command.ExecuteNonQuery();
                    }

                    return Ok(new { message = "Yedek alma işlemi başarıyla tamamlandı." });
                }
            }
            catch (Exception ex)
            {
                return StatusCode(500, new { message = "Yedek alma sırasında hata oluştu.", error = ex.Message });
            }
        }

        [HttpPost("KasaFisNoGetir")]
        public IActionResult KasaFisNoGetir([FromBody] OnEk request)
        {

            // A null or empty OnEki falls back to "DAV".
            string prefix = string.IsNullOrEmpty(request.OnEki) ? "DAV" : request.OnEki;
            int tipKod = request.TrCode;

            using (var context = new LogoContext())
            {
                // Candidates are cash lines whose Trcode is one of the two EnumCariIslemTuru
                // values and whose Tranno starts with the prefix; the whole matching set is loaded
                // into memory before the numbers are parsed.
                var existingCodes = context.LgClflines
                    .Where(x => x.Tranno != null && (x.Trcode == (short)EnumCariIslemTuru.nakitTahsilat || x.Trcode == (short)EnumCariIslemTuru.nakitOdeme) && x.Tranno.StartsWith(prefix))
                    .Select(x => x.Tranno)
                    .ToList();

                // With no prior codes the first number is 1 padded to nine digits, e.g.
                // "DAV000000001".
                if (existingCodes.Count == 0)
                {
                    string newCode = prefix + "000000001";
                    return Ok(new { code = newCode });
                }

                // For prefix "DAV" and codes "DAV000000041", "DAV0007" and "DAVX", the suffixes
                // parse to 41, 7 and 0, so maxNumber is 41; a code no longer than the prefix
                // counts as 0.
                long maxNumber = existingCodes
                    .Select(code =>
                    {
                        // Prefix sonrası kısmı al
                        if (code.Length <= prefix.Length)
                            return 0L;
                        // An all-zero suffix such as "000" trims to an empty string, TryParse
                        // fails and the value becomes 0.
                        string numberPart = code.Substring(prefix.Length).TrimStart('0');
                        return long.TryParse(numberPart, out var number) ? number : 0L;
                    })
                    .OrderByDescending(number => number)
                    .FirstOrDefault();

                // En uzun numara kısmını baz alarak padding yap (örneğin "000000001" = 9 karakter)
                int paddingLength = existingCodes
                    .Where(code => code.StartsWith(prefix) && code.Length > prefix.Length)
                    .Select(code => code.Substring(prefix.Length).Length)
                    .OrderByDescending(length => length)
                    .FirstOrDefault();

                // The width is that of the longest suffix after the prefix, so with "DAV000000041"
                // the result is 42 padded to nine digits; PadLeft never truncates, so 999999999 +
                // 1 gives ten digits, and the default of 9 applies only when every code is exactly
                // the prefix.
                string newCounter = (maxNumber + 1).ToString().PadLeft(paddingLength > 0 ? paddingLength : 9, '0');

                // Gives "DAV000000042" for the example above.
                string newFullCode = prefix + newCounter;
                return Ok(new { code = newFullCode });
            }
        }

        [HttpPost("BnficheNoGetir")]
        public IActionResult BnficheNoGetir([FromBody] OnEk request)
        {

            // This generator and BankaFisNoGetir both default to "DAVK" when OnEki is null or
            // empty.
            string prefix = string.IsNullOrEmpty(request.OnEki) ? "DAVK" : request.OnEki;
            int tipKod = request.TrCode;

            using (var context = new LogoContext())
            {
                // Every LgBnfiche row whose Ficheno starts with the prefix is considered, whatever
                // its transaction code.
                var existingCodes = context.LgBnfiche
                   .Where(x => x.Ficheno != null && x.Ficheno.StartsWith(prefix))
                    .Select(x => x.Ficheno)
                    .ToList();

                if (existingCodes.Count == 0)
                {
                    string newCode = prefix + "000000001";
                    return Ok(new { code = newCode });
                }

                // Same suffix parsing as KasaFisNoGetir: the prefix is cut off, leading zeros are
                // trimmed, and anything that does not parse counts as 0.
                long maxNumber = existingCodes
                    .Select(code =>
                    {
                        // Prefix sonrası kısmı al
                        if (code.Length <= prefix.Length)
                            return 0L;
                        string numberPart = code.Substring(prefix.Length).TrimStart('0');
                        return long.TryParse(numberPart, out var number) ? number : 0L;
                    })
                    .OrderByDescending(number => number)
                    .FirstOrDefault();

                // En uzun numara kısmını baz alarak padding yap (örneğin "000000001" = 9 karakter)
                int paddingLength = existingCodes
                    .Where(code => code.StartsWith(prefix) && code.Length > prefix.Length)
                    .Select(code => code.Substring(prefix.Length).Length)
                    .OrderByDescending(length => length)
                    .FirstOrDefault();

                // Padding follows the longest existing suffix, with 9 digits when none has digits
                // after the prefix.
                string newCounter = (maxNumber + 1).ToString().PadLeft(paddingLength > 0 ? paddingLength : 9, '0');

                string newFullCode = prefix + newCounter;
                return Ok(new { code = newFullCode });
            }
        }


        [HttpPost("BankaFisNoGetir")]
        public IActionResult BankaFisNoGetir([FromBody] OnEk request)
        {

            string prefix = string.IsNullOrEmpty(request.OnEki) ? "DAVK" : request.OnEki;
            int tipKod = request.TrCode;  // 70 ya da 72

            using (var context = new LogoContext())
            {
                // Candidates are LgClfiche headers with Trcode 70 or 72 whose Ficheno starts with
                // the prefix.
                var existingCodes = context.LgClfiche
                    .Where(x => x.Ficheno != null && (x.Trcode == 70 || x.Trcode == 72) && x.Ficheno.StartsWith(prefix))
                    .Select(x => x.Ficheno)
                    .ToList();

                if (existingCodes.Count == 0)
                {
                    string newCode = prefix + "000000001";
                    return Ok(new { code = newCode });
                }

                // Largest numeric suffix among the matching numbers, computed the same way as in
                // the two methods above.
                long maxNumber = existingCodes
                    .Select(code =>
                    {
                        // Prefix sonrası kısmı al
                        if (code.Length <= prefix.Length)
                            return 0L;
                        string numberPart = code.Substring(prefix.Length).TrimStart('0');
                        return long.TryParse(numberPart, out var number) ? number : 0L;
                    })
                    .OrderByDescending(number => number)
                    .FirstOrDefault();

                // En uzun numara kısmını baz alarak padding yap (örneğin "000000001" = 9 karakter)
                int paddingLength = existingCodes
                    .Where(code => code.StartsWith(prefix) && code.Length > prefix.Length)
                    .Select(code => code.Substring(prefix.Length).Length)
                    .OrderByDescending(length => length)
                    .FirstOrDefault();

                // For "DAVK000123" the suffix width is 6 and the next value is 124, giving
                // "DAVK000124".
                string newCounter = (maxNumber + 1).ToString().PadLeft(paddingLength > 0 ? paddingLength : 9, '0');

                string newFullCode = prefix + newCounter;
                return Ok(new { code = newFullCode });
            }
        }

        [HttpPost("TeraziDegerleri")]
        public IActionResult TeraziDegerleri()
        {
            using LogoContext context = new LogoContext();
            // Returns every row without filtering.
            result.ResultObject = context.DvTeraziDegerleri.ToList();
            return Ok(result);
        }

        [HttpPost("SevkiyatAdresleri")]
        public IActionResult SevkiyatAdresleri([FromBody] sevkiyatAdresiParametre request)
        {
            using LogoContext context = new LogoContext();
            int cariId = request.cariId;

            // Only addresses whose Clientref equals the cariId in the request and whose Active
            // field is 0 are returned.
            var list = context.LgShipinfo
                .Where(t => t.Clientref == cariId && t.Active == 0)
                .ToList();

            result.ResultObject = list;

            return Ok(result);
        }

        [HttpPost("TasiyiKodlari")]
        public IActionResult TasiyiKodlari()
        {
            using LogoContext context = new LogoContext();

            // Returns every row without filtering.
            result.ResultObject = context.LShpagents.ToList();

            return Ok(result);
        }

        [HttpPost("DokumanEkle")]
        public IActionResult DokumanEkle([FromBody] DvDocument detay)
        {
            // The posted DvDocument is passed unchanged to BllDocument.DokumanEkle, and its return
            // value becomes the response payload.
            result.ResultObject = new BllDocument().DokumanEkle(detay);
            return Ok(result);
        }

        [HttpPost("DokumanListele")]
        public IActionResult DokumanListele([FromBody] dynamic filtre)
        {
            var arama = (string)filtre.aranan;
            var kaynakId = (int)filtre.kaynakId;
            var tur = (int)filtre.tur;
            var cariId = (int)filtre.cariId;

            // Four values are read from the dynamic body (aranan, kaynakId, tur, cariId) and
            // passed in that order to BllDocument.Listele.
            result.ResultObject = new BllDocument().Listele(arama, kaynakId, tur, cariId);
            return Ok(result);
        }

        [HttpPost("DokumanGetir")]
        public IActionResult DokumanGetir([FromBody] dynamic filtre)
        {
            var id = (int)filtre.id;

            // The lookup is by primary key through GetSingle with an Id predicate.
            result.ResultObject = new BllDocument().GetSingle(a => a.Id == id);

            return Ok(result);
        }

        [HttpPost("DokumanSil")]
        public IActionResult DokumanSil([FromBody] dynamic filtre)
        {
            var id = (int)filtre.id;

            // Deletion and its result are handled by BllDocument.DokumanSil.
            result.ResultObject = new BllDocument().DokumanSil(id);

            return Ok(result);
        }

        [HttpPost("MailGonder")]
        public IActionResult MailGonder([FromBody] mailParametre model)
        {
            try
            {
                MailClass mailAyarlar = new Ortak().GetMailAyarlar();

                // The port defaults to 587 when MailSmtpPortu is null; a value that is not numeric
                // throws and ends in the 400 response below, and SSL is always enabled.
                using var smtpClient = new SmtpClient(mailAyarlar.MailSmtpAdresi)
                {
                    Port = int.Parse(mailAyarlar.MailSmtpPortu ?? "587"),
                    Credentials = new NetworkCredential(mailAyarlar.MailSmtpKullaniciAdi, mailAyarlar.MailSmtpSifre),
                    EnableSsl = true
                };

                using var mailMessage = new MailMessage
                {
                    From = new MailAddress(mailAyarlar.MailSmtpKullaniciAdi ?? ""),
                    Subject = model.konu,
                    Body = model.mesaj,
                    IsBodyHtml = true
                };

                mailMessage.To.Add(model.mailAdresi);

                // Send is synchronous, and the log entry after it is written only when sending
                // succeeded.
                smtpClient.Send(mailMessage);

                // Writes a log entry of type 2 that records recipient, subject and full body along
                // with the user, cari and pt ids from the request.
                new BllLog().LogEkle(2, $"Mail Gönderimi - Mail: {model.mailAdresi}, Konu : {model.konu} , Mesaj: {model.mesaj}", model.kullaniciId, model.kullaniciAciklama ?? "",model.cariId,model.ptId);

                return Ok(new { success = true, message = "Mail gönderildi." });
            }
            catch (Exception ex)
            {
                // Any failure, including SMTP errors and invalid addresses, gives 400 with the
                // exception message.
                return BadRequest(new { success = false, message = "Mail gönderilemedi.", error = ex.Message });
            }
        }

        [HttpPost("LogKaydiEkle")]
        public IActionResult LogKaydiEkle([FromBody] DvLog filtre)
        {
            // A missing LogTipi defaults to 1, and missing user, cari and pt ids are passed as -1.
            short logTipi = filtre.LogTipi ?? 1;

            result.ResultObject = new BllLog().LogEkle(logTipi, filtre.Logs, filtre.KullaniciId ?? -1, filtre.KullaniciAciklama ?? "", filtre.CariId ?? -1, filtre.PtId ?? -1);

            return Ok(result);
        }

        [HttpPost("LogListele")]
        public IActionResult LogListele([FromBody] dynamic filtre)
        {
            // A value of -1 from the client is turned into null before LogListele is called, so -1
            // and null mean the same here.
            int? cariId = (int)filtre.cariId != -1 ? (int)filtre.cariId : (int?)null;
            int? ptId = (int)filtre.ptId != -1 ? (int)filtre.ptId : (int?)null;

            result.ResultObject = new BllLog().LogListele(cariId, ptId);

            return Ok(result);
        }

        [HttpPost("AyarGetirId")]
        public IActionResult AyarGetirId([FromBody] dynamic filtre)
        {
            var id = (int)filtre.id;

            // Setting lookup by Id through GetSingle.
            result.ResultObject = new BllDvSettings().GetSingle(a => a.Id == id);

            return Ok(result);
        }

        [HttpPost("AyarEkleGuncelle")]
        public IActionResult AyarEkleGuncelle([FromBody] DvSettings detay)
        {

            // The DvSettings body is passed whole to AyarEkleGuncelle.
            result.ResultObject = new BllDvSettings().AyarEkleGuncelle(detay);
            return Ok(result);
        }

        [HttpPost("AyarListele")]
        public IActionResult AyarListele([FromBody] dynamic filtre)
        {
            var arama = (string)filtre.aranan;

            // The search text is passed unchanged to BllDvSettings.Listele.
            result.ResultObject = new BllDvSettings().Listele(arama);

            return Ok(result);
        }

        [HttpPost("KategoriGetirId")]
        public IActionResult KategoriGetirId([FromBody] dynamic filtre)
        {
            var id = (int)filtre.id;

            // Category lookup by Id through GetSingle.
            result.ResultObject = new BllDvKategori().GetSingle(a => a.Id == id);

            return Ok(result);
        }

        [HttpPost("KategoriEkleGuncelle")]
        public IActionResult KategorEkleGuncelle([FromBody] DvKategori detay)
        {
            // Clients reach this action through the route KategoriEkleGuncelle, not the method
            // name.
            result.ResultObject = new BllDvKategori().EkleGuncelle(detay);

            return Ok(result);
        }

        [HttpPost("KategoriListele")]
        public IActionResult KategoriListele([FromBody] dynamic filtre)
        {
            var arama = (string)filtre.aranan;

            // The search text is passed unchanged to BllDvKategori.Listele.
            result.ResultObject = new BllDvKategori().Listele(arama);

            return Ok(result);
        }

        [HttpPost("KategoriLineGetirId")]
        public IActionResult KategoriLineGetirId([FromBody] dynamic filtre)
        {
            var id = (int)filtre.id;

            // Category line lookup by Id through GetSingle.
            result.ResultObject = new BllDvKategoriLine().GetSingle(a => a.Id == id);

            return Ok(result);
        }

        [HttpPost("KategoriLineEkleGuncelle")]
        public IActionResult KategoriLineEkleGuncelle([FromBody] DvKategoriLineRequest veri)
        {
            // Only the Detaylar collection of the request is forwarded; EkleGuncelle handles the
            // whole collection.
            result.ResultObject = new BllDvKategoriLine().EkleGuncelle(veri.Detaylar);

            return Ok(result);
        }

        [HttpPost("KategoriLineListele")]
        public IActionResult KategoriLineListele([FromBody] dynamic param)
        {
            var kategoriId = (int)param.kategoriId;

            using LogoContext context = new LogoContext();
            // The query runs against the DvKategoriLineVw view and is not executed until ToList.
            var query = context.DvKategoriLineVw.AsQueryable();

            // kategoriId ile filtrele
            query = query.Where(x => x.KategoriId == kategoriId);

      
            // Returns the view rows whose KategoriId matches the request, which may be none.
            result.ResultObject = query.ToList();
            return Ok(result);
        }

        [HttpPost("KategoriLineSil")]
        public IActionResult KategoriLineSil([FromBody] dynamic filtre)
        {
            var id = (int)filtre.id;

            // Deletion by Id is left to BllDvKategoriLine.sil.
            result.ResultObject = new BllDvKategoriLine().sil(id);

            return Ok(result);
        }

        [HttpPost("KetsDokuman")]
        public IActionResult KetsDokuman([FromBody] dynamic filtre)
        {
            var guid = (string)filtre.guid;

            // Veritabanı kaydını alıyorsun
            var KetsDokumanList = new BllKetsDocument().Listele(guid);

            // Geri dönecek verileri toplamak için liste
            List<object> resultList = new List<object>();

            foreach (var ketsDokuman in KetsDokumanList)
            {
                // Records with an empty path or a file that no longer exists are skipped without
                // notice, so the result can have fewer items than the records found.
                if (!string.IsNullOrEmpty(ketsDokuman.Paths) && System.IO.File.Exists(ketsDokuman.Paths))
                {
                    // Dosyayı byte array olarak oku
                    byte[] fileContent = System.IO.File.ReadAllBytes(ketsDokuman.Paths);

                    // Dosya adını bul
                    string fileName = Path.GetFileName(ketsDokuman.Paths);

                    // Sonuçları bir nesneye dönüştürerek ekle
                    resultList.Add(new
                    {
                        DosyaAdi = ketsDokuman.DosyaAdi,
                        DosyaYolu = ketsDokuman.Paths,
                        DosyaIsmi = fileName,
                        Aciklama = ketsDokuman.Aciklama,
                        OlusturmaTarihi = ketsDokuman.OlusturmaTarihi,
                        DosyaData = Convert.ToBase64String(fileContent)
                    });
                }
            }


            // Each file is read whole into memory and sent as Base64, which grows it by about a
            // third, so a 3 MB file becomes a string of about 4 MB.
            result.ResultObject = resultList;

            // Tüm dosyaları döndür
            return Ok(result);
        }

    }
}
