namespace ManagementDataAccess.Entities;

/// <summary>
/// Hızlı sayımın stok fişi türleri (STFICHE TRCODE): 50 sayım fazlası, 51 sayım eksiği
/// </summary>
public enum IrsaliyeTuru
{
    /// <summary>
    /// Both values are written as STFICHE TRCODE and must stay 50 and 51.
    /// </summary>
    SarfMalzemeCikisFisi = 50,
    SarfMalzemeGirisFisi = 51
}
