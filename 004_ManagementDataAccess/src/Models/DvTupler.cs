/*
 * Flat row keyed by Id; every other column is nullable.
 */
using System;

namespace ManagementDataAccess.Models;

public class DvTupler
{
    public int Id { get; set; }

    public int? ErpStokId { get; set; }

    public string? ErpSeriNo { get; set; }

    public string? UreticiSeriNo { get; set; }

    public int? UreticiFirmaId { get; set; }

    public int? TupSahibiCariId { get; set; }

    public DateTime? TupUretimTarihi { get; set; }

    public DateTime? TupSonTestTarihi { get; set; }

    /// <summary>
    /// The pressure and weight columns are strings, so no numeric range or unit is checked here and
    /// comparisons on them are textual.
    /// </summary>
    public string? TupIsletmeBasinci { get; set; }

    public string? TupTestBasinci { get; set; }

    public string? TupAgirlik { get; set; }

    public string? TupAgirlikDolu { get; set; }

    public string? TupAciklama { get; set; }

    public short? TupStatu { get; set; }
}
