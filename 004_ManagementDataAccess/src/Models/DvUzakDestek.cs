/*
 * Flat record whose unprefixed Uname, Ip, Lip, Unum and Aid columns are mirrored by T-prefixed
 * Tuname, Tip, Tlip, Tunum and Taid. It ends with customer, product and request columns, all
 * nullable.
 */
using System;

namespace ManagementDataAccess.Models;

public class DvUzakDestek
{
    public int Id { get; set; }

    public string? Uid { get; set; }

    public DateTime? Dt { get; set; }

    /// <summary>
    /// Dur is a TimeOnly, so it holds a time of day below 24 hours and carries no date part.
    /// </summary>
    public TimeOnly? Dur { get; set; }

    public int? Dir { get; set; }

    public string? Exp { get; set; }

    public string? Supnum { get; set; }

    public string? Uname { get; set; }

    public string? Ip { get; set; }

    public string? Lip { get; set; }

    public string? Unum { get; set; }

    public string? Aid { get; set; }

    public string? Tuname { get; set; }

    public string? Tip { get; set; }

    public string? Tlip { get; set; }

    public string? Tunum { get; set; }

    public string? Taid { get; set; }

    public int? MusteriId { get; set; }

    public int? UrunId { get; set; }

    public string? TalepDetay { get; set; }

    public string? TalepSonuc { get; set; }

    public int? IlgiliId { get; set; }

    public int? Durum { get; set; }
}
