namespace ManagementDataAccess.Entities;

/// <summary>
/// ayarlar.json'daki SMTP ayarları
/// </summary>
public class MailClass
{
    public string? MailSmtpAdresi { get; set; }

    public string? MailSmtpKullaniciAdi { get; set; }

    public string? MailSmtpSifre { get; set; }

    /// <summary>
    /// The port is kept as text and has to be parsed to a number before an SMTP connection can use
    /// it.
    /// </summary>
    public string? MailSmtpPortu { get; set; }
}
