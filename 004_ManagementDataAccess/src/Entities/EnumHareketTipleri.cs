namespace ManagementDataAccess.Entities;

/// <summary>
/// Fiş numarası istenen hareket tipi (BllNumaraSablonu: ORFICHE, INVOICE, STFICHE, CLFLINE)
/// </summary>
public enum EnumHareketTipleri
{
    /// <summary>
    /// Numbering starts at 1, so the default value 0 matches no member.
    /// </summary>
    siparis = 1,
    fatura = 2,
    irsaliye = 3,
    cariBorcAlacak = 4,
    teklif = 5
}
