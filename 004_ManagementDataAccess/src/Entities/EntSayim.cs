/*
 * Describes one counted line of a quick stock count: the item, the line's unit, the counted
 * quantity and the warehouse number.
 */
namespace ManagementDataAccess.Entities;

/// <summary>
/// Hızlı sayım satırı
/// </summary>
public class EntSayim
{
    public int UrunId { get; set; }

    public int SatirBirimId { get; set; }

    public double Miktar { get; set; }

    public short DepoNr { get; set; }
}
