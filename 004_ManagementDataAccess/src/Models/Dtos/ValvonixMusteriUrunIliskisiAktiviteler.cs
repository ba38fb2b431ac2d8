/*
 * Holds auto-properties. Id and BaglantiId are non-nullable ints that default to 0, and the rest
 * may be null.
 */
using System;

namespace ManagementDataAccess.Models;

public partial class ValvonixMusteriUrunIliskisiAktiviteler
{
    public int Id { get; set; }

    public int? MusteriId { get; set; }

    public int? MusteriUrunId { get; set; }

    public int? Personel { get; set; }

    public DateTime? Tarih { get; set; }

    public string Aciklama { get; set; }

    public int BaglantiId { get; set; }
}
