/*
 * Holds one report definition row as plain properties, keyed by Id through the Key attribute. The
 * SqlSorgu text is stored as a raw string and is not checked here.
 */
using System.ComponentModel.DataAnnotations;

namespace ManagementDataAccess.Models;

public class DvRaporlar
{
    [Key]
    public int Id { get; set; }

    public string? RaporKodu { get; set; }

    public string? RaporAdi { get; set; }

    public int? Modul { get; set; }

    public short? Aktif { get; set; }

    public string? Yetkili { get; set; }

    public string? SqlSorgu { get; set; }

    public string? Ikon { get; set; }

    public int? Sira { get; set; }
}
