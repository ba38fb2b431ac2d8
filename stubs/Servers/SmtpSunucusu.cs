// SMTP sunucusunun yerine geçer (stand-in). ManagementService TanimlarController.MailGonder ve 005 SenderProvider.SendMail,
// System.Net.Mail.SmtpClient ile ayarlar.json'daki mailSmtpAdresi:mailSmtpPort'a (burada 127.0.0.1, Smtp:Port, varsayılan 2525)
// EHLO, STARTTLS (EnableSsl), AUTH LOGIN (ya da PLAIN), MAIL FROM, RCPT TO, DATA, QUIT ile konuşur.
// Kullanıcı adı ve şifre appsettings.json'da (Smtp). Her posta veri klasöründe posta/NNNN.eml olarak saklanır; posta.jsonl'a
// zarf bilgisi, TLS ile gelip gelmediği, çözülmüş konu ve gövde eklenir. TLS sertifikası 127.0.0.1/localhost için kendinden
// imzalıdır, ilk açılışta üretilip veri klasörüne sertifika/smtp.pem (anahtarı smtp-anahtar.pem) olarak yazılır, sonraki açılışlarda
// aynısı kullanılır; servis süreci ona yalnızca başlarken ortamında verilen SSL_CERT_FILE (ya da SSL_CERT_DIR) ile güvenir (makineye kurulmaz).
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;

namespace Servers;

public class SmtpSunucusu
{
    readonly IConfiguration ayar;
    readonly Veri veri;
    readonly X509Certificate2 sertifika;
    readonly TcpListener dinleyici;

    public int Port => ((IPEndPoint)dinleyici.LocalEndpoint).Port;

    public string SertifikaDosyasi => veri.Yol("sertifika/smtp.pem");

    public SmtpSunucusu(IConfiguration ayar, Veri veri)
    {
        this.ayar = ayar;
        this.veri = veri;
        sertifika = SertifikaHazirla();
        // Binds to the IPv4 loopback address only, unlike a mail server reachable over the
        // network. Only clients on this machine that connect over IPv4 can reach it.
        dinleyici = new TcpListener(IPAddress.Loopback, ayar.GetValue("Smtp:Port", 2525));
    }

    public void Baslat(CancellationToken iptal)
    {
        dinleyici.Start();
        iptal.Register(dinleyici.Stop);
        _ = Task.Run(async () =>
        {
            while (!iptal.IsCancellationRequested)
            {
                TcpClient istemci;
                try { istemci = await dinleyici.AcceptTcpClientAsync(iptal); }
                catch (Exception) { break; }
                _ = Task.Run(() => Oturum(istemci));
            }
        });
    }

    /// <summary>Veri klasöründeki geçerli sertifikayı kullanır, yoksa yenisini üretip PEM olarak yazar</summary>
    X509Certificate2 SertifikaHazirla()
    {
        string anahtarDosyasi = veri.Yol("smtp-anahtar.pem");
        if (File.Exists(SertifikaDosyasi) && File.Exists(anahtarDosyasi))
        {
            var eski = X509Certificate2.CreateFromPemFile(SertifikaDosyasi, anahtarDosyasi);
            if (eski.NotAfter > DateTime.Now.AddDays(1))
            {
                return eski;
            }
        }
        using var anahtar = ECDsa.Create(ECCurve.NamedCurves.nistP256);
        var istek = new CertificateRequest("CN=localhost", anahtar, HashAlgorithmName.SHA256);
        var adlar = new SubjectAlternativeNameBuilder();
        adlar.AddDnsName("localhost");
        adlar.AddIpAddress(IPAddress.Loopback);
        adlar.AddIpAddress(IPAddress.IPv6Loopback);
        istek.CertificateExtensions.Add(adlar.Build());
        istek.CertificateExtensions.Add(new X509KeyUsageExtension(X509KeyUsageFlags.DigitalSignature, true));
        istek.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension([new Oid("1.3.6.1.5.5.7.3.1")], false));
        var yeni = istek.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddYears(2));
        File.WriteAllText(anahtarDosyasi, anahtar.ExportPkcs8PrivateKeyPem());
        Directory.CreateDirectory(Path.GetDirectoryName(SertifikaDosyasi)!);
        File.WriteAllText(SertifikaDosyasi, yeni.ExportCertificatePem());
        return yeni;
    }

    async Task Oturum(TcpClient istemci)
    {
        using var _ = istemci;
        Stream akis = istemci.GetStream();
        var okuyucu = new SatirOkuyucu(akis);
        bool tls = false;
        string? kullanici = null, kimden = null;
        var kime = new List<string>();
        async Task Yaz(string satir) => await akis.WriteAsync(Encoding.ASCII.GetBytes(satir + "\r\n"));
        async Task<string?> Oku() => await okuyucu.Oku() is byte[] b ? Encoding.UTF8.GetString(b) : null;

        try
        {
            await Yaz("220 127.0.0.1 ESMTP stand-in");
            while (await Oku() is string satir)
            {
                string komut = satir.Split(' ')[0].ToUpperInvariant();
                string arg = satir.Length > komut.Length ? satir[(komut.Length + 1)..].Trim() : "";
                switch (komut)
                {
                    case "EHLO":
                    case "HELO":
                        kimden = null;
                        kime.Clear();
                        if (komut == "HELO")
                        {
                            await Yaz("250 127.0.0.1");
                            break;
                        }
                        await Yaz("250-127.0.0.1 Hello " + arg);
                        await Yaz("250-8BITMIME");
                        if (!tls)
                        {
                            await Yaz("250-STARTTLS");
                        }
                        await Yaz("250 AUTH LOGIN PLAIN");
                        break;
                    case "STARTTLS":
                        if (tls)
                        {
                            await Yaz("503 5.5.1 TLS already active");
                            break;
                        }
                        await Yaz("220 2.0.0 Ready to start TLS");
                        var ssl = new SslStream(akis);
                        await ssl.AuthenticateAsServerAsync(sertifika);
                        akis = ssl;
                        okuyucu = new SatirOkuyucu(ssl);
                        tls = true;
                        kullanici = kimden = null;
                        kime.Clear();
                        break;
                    // RFC 4954 has the server reply 503 to AUTH once authenticated or during a
                    // mail transaction, and 501 to a "*" cancel. This stub accepts AUTH at any
                    // point. It decodes "*" as Base64, which fails and gives 535.
                    case "AUTH":
                        var p = arg.Split(' ', 2);
                        string? ilk = p.Length > 1 ? p[1] : null, ad = null, sifre = null;
                        if (p[0].ToUpperInvariant() == "LOGIN")
                        {
                            if (ilk == null)
                            {
                                await Yaz("334 VXNlcm5hbWU6");
                                ilk = await Oku();
                            }
                            await Yaz("334 UGFzc3dvcmQ6");
                            ad = Base64(ilk);
                            sifre = Base64(await Oku());
                        }
                        else if (p[0].ToUpperInvariant() == "PLAIN")
                        {
                            if (ilk == null)
                            {
                                await Yaz("334 ");
                                ilk = await Oku();
                            }
                            var parcalar = Base64(ilk)?.Split('\0');
                            (ad, sifre) = parcalar?.Length == 3 ? (parcalar[1], parcalar[2]) : (null, null);
                        }
                        else
                        {
                            await Yaz("504 5.5.4 Unrecognized authentication type");
                            break;
                        }
                        if (ad != null && ad == ayar["Smtp:Kullanici"] && sifre == ayar["Smtp:Sifre"])
                        {
                            kullanici = ad;
                            await Yaz("235 2.7.0 Authentication successful");
                        }
                        else
                        {
                            await Yaz("535 5.7.8 Authentication credentials invalid");
                        }
                        break;
                    case "MAIL":
                        var m = Regex.Match(arg, @"^FROM:\s*<([^>]*)>", RegexOptions.IgnoreCase);
                        if (kullanici == null)
                        {
                            await Yaz("530 5.7.0 Authentication required");
                        }
                        else if (!m.Success)
                        {
                            await Yaz("501 5.5.4 Syntax: MAIL FROM:<address>");
                        }
                        else
                        {
                            kimden = m.Groups[1].Value;
                            kime.Clear();
                            await Yaz("250 2.1.0 Ok");
                        }
                        break;
                    case "RCPT":
                        var r = Regex.Match(arg, @"^TO:\s*<([^>]*)>", RegexOptions.IgnoreCase);
                        if (kimden == null)
                        {
                            await Yaz("503 5.5.1 Need MAIL command");
                        }
                        else if (!r.Success || !Regex.IsMatch(r.Groups[1].Value, @"^[^@\s]+@[^@\s]+\.[^@\s]+$"))
                        {
                            await Yaz("501 5.1.3 Bad recipient address syntax");
                        }
                        else
                        {
                            kime.Add(r.Groups[1].Value);
                            await Yaz("250 2.1.5 Ok");
                        }
                        break;
                    case "DATA":
                        if (kime.Count == 0)
                        {
                            await Yaz("503 5.5.1 Need RCPT command");
                            break;
                        }
                        await Yaz("354 End data with <CR><LF>.<CR><LF>");
                        var posta = new MemoryStream();
                        while (await okuyucu.Oku() is byte[] s && !(s.Length == 1 && s[0] == '.'))
                        {
                            posta.Write(s, s.Length > 0 && s[0] == '.' ? 1 : 0, s.Length > 0 && s[0] == '.' ? s.Length - 1 : s.Length);
                            posta.Write("\r\n"u8);
                        }
                        int no = Sakla(posta.ToArray(), kullanici!, tls, kimden!, kime);
                        kimden = null;
                        kime.Clear();
                        await Yaz($"250 2.0.0 Ok: queued as {no}");
                        break;
                    case "RSET":
                        kimden = null;
                        kime.Clear();
                        await Yaz("250 2.0.0 Ok");
                        break;
                    case "NOOP":
                        await Yaz("250 2.0.0 Ok");
                        break;
                    case "QUIT":
                        await Yaz("221 2.0.0 Bye");
                        return;
                    default:
                        await Yaz("502 5.5.2 Command not recognized");
                        break;
                }
            }
        }
        catch (Exception ex) when (ex is IOException or System.Security.Authentication.AuthenticationException)
        {
            // İstemci bağlantıyı kesti ya da TLS el sıkışması olmadı
        }
    }

    static string? Base64(string? s)
    {
        try { return s == null ? null : Encoding.UTF8.GetString(Convert.FromBase64String(s)); }
        catch (FormatException) { return null; }
    }

    int Sakla(byte[] posta, string kullanici, bool tls, string kimden, List<string> kime)
    {
        lock (veri.Kilit)
        {
            int no = veri.Oku("posta.jsonl").Count + 1;
            string dosya = $"posta/{no:D4}.eml";
            Directory.CreateDirectory(veri.Yol("posta"));
            File.WriteAllBytes(veri.Yol(dosya), posta);
            var (basliklar, govde) = Bolumle(Encoding.UTF8.GetString(posta));
            veri.Ekle("posta.jsonl", new { zaman = DateTime.Now, dosya, kullanici, tls, kimden, kime, konu = KodluCoz(basliklar.GetValueOrDefault("subject", "")), govde = GovdeCoz(basliklar, govde) });
            return no;
        }
    }

    /// <summary>Bir MIME parçasını başlıklarına (katlanmış satırlar açılır) ve gövdesine ayırır</summary>
    static (Dictionary<string, string> basliklar, string govde) Bolumle(string parca)
    {
        int ayrim = parca.IndexOf("\r\n\r\n", StringComparison.Ordinal);
        string baslik = ayrim < 0 ? parca : parca[..ayrim];
        var basliklar = Regex.Replace(baslik, @"\r\n[ \t]+", " ").Split("\r\n")
            .Where(s => s.Contains(':'))
            .GroupBy(s => s[..s.IndexOf(':')].Trim().ToLowerInvariant())
            .ToDictionary(g => g.Key, g => g.First()[(g.First().IndexOf(':') + 1)..].Trim());
        return (basliklar, ayrim < 0 ? "" : parca[(ayrim + 4)..]);
    }

    /// <summary>Gövdeyi aktarım kodlamasından (base64, quoted-printable) ve karakter kümesinden çözer; çok parçalıda ilk metin parçası</summary>
    static string GovdeCoz(Dictionary<string, string> basliklar, string govde)
    {
        string tur = basliklar.GetValueOrDefault("content-type", "text/plain");
        var sinir = Regex.Match(tur, @"boundary=""?([^"";]+)""?", RegexOptions.IgnoreCase);
        if (tur.StartsWith("multipart/", StringComparison.OrdinalIgnoreCase) && sinir.Success)
        {
            var parcalar = govde.Split("--" + sinir.Groups[1].Value).Skip(1).Select(p => Bolumle(p.TrimStart('\r', '\n')));
            var metin = parcalar.FirstOrDefault(p => p.basliklar.GetValueOrDefault("content-type", "text/plain").StartsWith("text/", StringComparison.OrdinalIgnoreCase));
            return metin.basliklar == null ? "" : GovdeCoz(metin.basliklar, metin.govde);
        }
        var kume = Regex.Match(tur, @"charset=""?([^"";]+)""?", RegexOptions.IgnoreCase);
        string aktarim = basliklar.GetValueOrDefault("content-transfer-encoding", "7bit").ToLowerInvariant();
        return (aktarim switch
        {
            "base64" => Kodlama(kume.Groups[1].Value).GetString(Convert.FromBase64String(Regex.Replace(govde, @"\s", ""))),
            "quoted-printable" => Kodlama(kume.Groups[1].Value).GetString(QuotedPrintable(govde)),
            _ => govde,
        }).TrimEnd('\r', '\n');
    }

    /// <summary>RFC 2047 ile kodlanmış başlık sözcüklerini (=?utf-8?B?...?=) çözer</summary>
    static string KodluCoz(string deger) =>
        Regex.Replace(Regex.Replace(deger, @"\?=\s+=\?", "?==?"), @"=\?([^?]+)\?([BbQq])\?([^?]*)\?=", m => Kodlama(m.Groups[1].Value).GetString(
            m.Groups[2].Value is "B" or "b" ? Convert.FromBase64String(m.Groups[3].Value) : QuotedPrintable(m.Groups[3].Value.Replace('_', ' '))));

    static byte[] QuotedPrintable(string s)
    {
        var baytlar = new List<byte>();
        for (int i = 0; i < s.Length; i++)
        {
            if (s[i] == '=' && i + 2 < s.Length && s[i + 1] == '\r' && s[i + 2] == '\n')
            {
                i += 2;
            }
            else if (s[i] == '=' && i + 2 < s.Length && Uri.IsHexDigit(s[i + 1]) && Uri.IsHexDigit(s[i + 2]))
            {
                baytlar.Add(Convert.ToByte(s.Substring(i + 1, 2), 16));
                i += 2;
            }
            else
            {
                baytlar.AddRange(Encoding.UTF8.GetBytes(s[i].ToString()));
            }
        }
        return baytlar.ToArray();
    }

    static Encoding Kodlama(string ad)
    {
        try { return string.IsNullOrEmpty(ad) ? Encoding.UTF8 : Encoding.GetEncoding(ad); }
        catch (ArgumentException) { return Encoding.UTF8; }
    }

    /// <summary>Akıştan CRLF ile biten satırları bayt olarak okur (STARTTLS'ten sonra yeni akışla yenisi kurulur)</summary>
    class SatirOkuyucu(Stream akis)
    {
        readonly byte[] tampon = new byte[8192];
        int bas, son;

        public async Task<byte[]?> Oku()
        {
            var satir = new MemoryStream();
            while (true)
            {
                if (bas == son)
                {
                    bas = 0;
                    son = await akis.ReadAsync(tampon);
                    if (son == 0)
                    {
                        return null;
                    }
                }
                byte b = tampon[bas++];
                if (b == '\n')
                {
                    var dizi = satir.ToArray();
                    return dizi.Length > 0 && dizi[^1] == '\r' ? dizi[..^1] : dizi;
                }
                satir.WriteByte(b);
            }
        }
    }
}
