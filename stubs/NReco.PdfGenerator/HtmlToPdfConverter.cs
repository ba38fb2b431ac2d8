// NReco.PdfGenerator yerine geçen parça (stand-in): yalnızca kodun çağırdığı GeneratePdf(string).
// HTML'i Debian'ın wkhtmltopdf programına verir, oluşan PDF'in baytlarını döndürür.
using System.Diagnostics;

namespace NReco.PdfGenerator
{
    public class HtmlToPdfConverter
    {
        public byte[] GeneratePdf(string htmlContent)
        {
            var psi = new ProcessStartInfo("wkhtmltopdf", "--quiet - -")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false,
            };
            psi.Environment["QT_QPA_PLATFORM"] = "offscreen";
            using var process = Process.Start(psi)!;
            var hata = process.StandardError.ReadToEndAsync();
            using (var giris = process.StandardInput)
            {
                giris.Write(htmlContent ?? "");
            }
            using var pdf = new MemoryStream();
            process.StandardOutput.BaseStream.CopyTo(pdf);
            process.WaitForExit();
            if (process.ExitCode != 0 || pdf.Length == 0)
                throw new Exception("wkhtmltopdf çalışmadı: " + hata.Result);
            return pdf.ToArray();
        }
    }
}
