/*
 * Group row keyed by Id through the Key attribute, with YetkiJson and SayfaYetkileri kept as
 * unparsed strings.
 */
using System.ComponentModel.DataAnnotations;

namespace ManagementDataAccess.Models;

public class DvYetkiGrup
{
    [Key]
    public int Id { get; set; }

    public string? GrupAdi { get; set; }

    public string? YetkiJson { get; set; }

    public string? SayfaYetkileri { get; set; }
}
