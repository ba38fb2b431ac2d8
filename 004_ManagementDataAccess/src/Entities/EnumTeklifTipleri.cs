namespace ManagementDataAccess.Entities;

/// <summary>
/// Teklif fişi türleri (DV_ORDERFICHE TRCODE)
/// </summary>
public enum EnumTeklifTipleri
{
    /// <summary>
    /// Starts at 1, so the default 0 matches no offer type. Values must stay equal to the stored
    /// TRCODE.
    /// </summary>
    satisTeklifi = 1,
    alisTeklifi = 2,
    ofis = 3,
    plan = 4,
    uretimEmri = 5
}
