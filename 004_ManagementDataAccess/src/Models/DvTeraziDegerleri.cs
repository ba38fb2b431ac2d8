/*
 * Pairs an OnEk value with a Deger; all three ints default to 0 when unset.
 */
namespace ManagementDataAccess.Models;

public class DvTeraziDegerleri
{
    public int Id { get; set; }

    public int OnEk { get; set; }

    public int Deger { get; set; }
}
