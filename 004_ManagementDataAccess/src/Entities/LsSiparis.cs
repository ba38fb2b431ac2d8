using ManagementDataAccess.Models;

namespace ManagementDataAccess.Entities;

/// <summary>
/// Fiş başlığı: ORFICHE alanları, irsaliye/fatura için STFICHE'nin BILLED ve GRPCODE alanları
/// </summary>
public class LsSiparis : LgOrfiche
{
    /// <summary>
    /// Nullable because these come from STFICHE, which the summary ties to dispatches and invoices,
    /// not to orders.
    /// </summary>
    public short? Billed { get; set; }

    public short? Grpcode { get; set; }
}
