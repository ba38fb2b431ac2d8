/*
 * Flat row whose Logicalref is a long, unlike the int Logicalref of the other Valvonix models
 * shown. Customer and person ids are stored alongside their names.
 */
using System;

namespace ManagementDataAccess.Models;

public class ValvonixCagrilar
{
    public string? MusteriKodu { get; set; }

    public string? MusteriAdi { get; set; }

    public long? Logicalref { get; set; }

    public DateTime? Tarih { get; set; }

    public string? AramaTip { get; set; }

    public string? Arayan { get; set; }

    public string? Cevaplayan { get; set; }

    /// <summary>
    /// The three duration columns are double? values with no unit fixed here.
    /// </summary>
    public double? CalmaSuresi { get; set; }

    public double? BeklemeSuresi { get; set; }

    public double? KonusmaSuresi { get; set; }

    public string? CagriDurumu { get; set; }

    public string? KayitDurum { get; set; }

    public int? MusteriId { get; set; }

    public string? TalepDetay { get; set; }

    public string? TalepSonuc { get; set; }

    public int? KisiId { get; set; }

    public int? Durum { get; set; }

    public string? KisiAdi { get; set; }
}
