/*
 * ModulId is the only non-nullable column besides Id, so a new instance defaults it to 0.
 */
namespace ManagementDataAccess.Models;

public class DvTasarim
{
    public int Id { get; set; }

    public int ModulId { get; set; }

    public int? Yukseklik { get; set; }

    public int? Genislik { get; set; }

    public string? Tasarim { get; set; }

    public int? Tur { get; set; }
}
