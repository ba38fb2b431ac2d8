namespace ManagementDataAccess.Entities;

/// <summary>
/// Logo fiş türleri (TRCODE): sipariş ORFICHE, irsaliye STFICHE
/// </summary>
public enum EnumIslemTuru
{
    /// <summary>
    /// The value 1 is used twice, once as an ORFICHE code and once as an STFICHE code. Compare by
    /// value, because the name returned for 1 cannot tell the two apart.
    /// </summary>
    tanimsiz = 0,
    satisSiparis = 1,
    alisSiparis = 2,
    alisIrsaliyesi = 1,
    iadeIrsaliyesi = 3,
    alisIadeIrsaliyesi = 6,
    satisIrsaliyesi = 8,
    sevkIrsaliyesi = 25
}
