/*
 * Flat record holding start, end and estimated end dates, several int codes and an amount. Every
 * column except Id is nullable, and nothing in the class orders the dates or limits the codes.
 */
using System;

namespace ManagementDataAccess.Models;

public class DvTalepler
{
    public int Id { get; set; }

    public int? KaynakId { get; set; }

    public string? Talep { get; set; }

    public string? TalepDetay { get; set; }

    public string? TalepKaynakNo { get; set; }

    public string? TalepAciklama { get; set; }

    public DateTime? BaslamaTarihi { get; set; }

    public DateTime? BitisTarihi { get; set; }

    public DateTime? TahminiBitisTarihi { get; set; }

    public int? UrunId { get; set; }

    public int? Personeld { get; set; }

    public int? MusteriId { get; set; }

    public int? IlgiliId { get; set; }

    public int? Durum { get; set; }

    public int? Tur { get; set; }

    public int? Oncelik { get; set; }

    public double? Tutar { get; set; }

    /// <summary>
    /// Kapandi is an int, not a bool, so values other than 0 and 1 are representable.
    /// </summary>
    public int? Kapandi { get; set; }
}
