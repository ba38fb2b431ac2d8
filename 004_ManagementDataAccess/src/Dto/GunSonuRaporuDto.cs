namespace ManagementDataAccess.Dto;

/// <summary>
/// Gün sonu raporu: VALVONIX_{firma}_{donem}_CLFLINE'ın fiş türüne göre borç/alacak toplamları
/// </summary>
public class GunSonuRaporuDto
{
    /// <summary>
    /// One row per fiche type. Both totals are nullable and can come back null instead of 0.
    /// </summary>
    public string? Fichetype { get; set; }

    public double? ToplamBorc { get; set; }

    public double? ToplamAlacak { get; set; }
}
