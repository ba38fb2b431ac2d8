namespace ManagementDataAccess.Entities;

/// <summary>
/// Logo stok fişi grup kodu (STFICHE GRPCODE)
/// </summary>
public enum GrupKodu
{
    /// <summary>
    /// Sole member. It is written as GRPCODE, so it must equal the stored code.
    /// </summary>
    SarfMalzemeFisi = 3
}
