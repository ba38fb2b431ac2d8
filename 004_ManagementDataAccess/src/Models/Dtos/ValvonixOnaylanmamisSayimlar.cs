/*
 * Holds auto-properties, and the [Key] attribute is its only constraint.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace ManagementDataAccess.Models;

public partial class ValvonixOnaylanmamisSayimlar
{
    /// <summary>
    /// [Key] from DataAnnotations marks Id as the primary key for tools that read it. As a
    /// non-nullable int, Id defaults to 0.
    /// </summary>
    [Key]
    public int Id { get; set; }

    public short? DepoNr { get; set; }

    public int? UrunId { get; set; }

    public int? BirimId { get; set; }

    public DateTime? Tarih { get; set; }

    public double? Miktar { get; set; }

    public int? KullaniciId { get; set; }

    public bool? Onaylandi { get; set; }

    public string Code { get; set; }

    public string UrunAdi { get; set; }

    public string BirimName { get; set; }
}
