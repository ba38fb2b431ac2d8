namespace ManagementDataAccess.Entities;

/// <summary>
/// Logo cari hesap hareket türleri (CLFLINE TRCODE)
/// </summary>
public enum EnumCariIslemTuru
{
    /// <summary>
    /// Values are the stored TRCODE numbers. Renumbering would misclassify existing rows.
    /// </summary>
    nakitTahsilat = 1,
    nakitOdeme = 2,
    cekGirisi = 61,
    senetGirisi = 62,
    cekCikisi = 63,
    senetCikisi = 64,
    krediKartiFisi = 70
}
