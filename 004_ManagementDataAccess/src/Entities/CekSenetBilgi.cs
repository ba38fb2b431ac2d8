/*
 * Holds one cheque or promissory note entered with a collection or payment. It records the amount,
 * due date, debtor, guarantors, payment place, tax number and the cheque's bank details.
 */
namespace ManagementDataAccess.Entities;

/// <summary>
/// Tahsilat/ödemede girilen çek veya senedin bilgileri
/// </summary>
public class CekSenetBilgi
{
    public string? seriNo { get; set; }

    /// <summary>
    /// tutar and vadeTarihi are non-nullable, so an unset instance holds 0 and DateTime.MinValue.
    /// </summary>
    public double tutar { get; set; }

    public DateTime vadeTarihi { get; set; }

    public string? borclu { get; set; }

    public string? kefil { get; set; }

    public string? kefil2 { get; set; }

    public string? odemeYeri { get; set; }

    public string? tcKimlikVergiNo { get; set; }

    public string? cekBankaAdi { get; set; }

    public string? cekBankaSube { get; set; }

    public string? cekHesapNO { get; set; }

    public string? cekIBAN { get; set; }

    public string? muhabirSube { get; set; }

    /// <summary>
    /// ciro is a short value, not a bool.
    /// </summary>
    public short ciro { get; set; }
}
