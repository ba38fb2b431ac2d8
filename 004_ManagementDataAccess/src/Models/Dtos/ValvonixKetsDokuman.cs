/*
 * Holds auto-properties. RowId is a non-nullable long that defaults to 0, and every other member
 * may hold null.
 */
using System;

namespace ManagementDataAccess.Models;

public partial class ValvonixKetsDokuman
{
    public long RowId { get; set; }

    public DateTime? OlusturmaTarihi { get; set; }

    public string Paths { get; set; }

    public string DosyaAdi { get; set; }

    public int? FirmaNo { get; set; }

    public int? DonemNo { get; set; }

    public string KayitTuru { get; set; }

    public string LogoGuid { get; set; }

    public string Aciklama { get; set; }
}
