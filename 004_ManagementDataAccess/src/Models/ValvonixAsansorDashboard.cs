/*
 * Summary counters plus a decimal balance total. Every one is nullable, so an unset figure reads
 * as null rather than 0.
 */
namespace ManagementDataAccess.Models;

public class ValvonixAsansorDashboard
{
    public int? MusteriSayisi { get; set; }

    public int? AsansorSayisi { get; set; }

    public int? AktifAsansorSayisi { get; set; }

    public int? BekleyenArizaSayisi { get; set; }

    public int? PlanlananBakimlar { get; set; }

    public int? AylikRevizyonlar { get; set; }

    public int? YakinSozlesmeler { get; set; }

    public decimal? BakiyeToplam { get; set; }

    public int? BuAyBekleyen { get; set; }

    public int? BuAyBakilan { get; set; }

    public int? KirmiziEtiket { get; set; }
}
