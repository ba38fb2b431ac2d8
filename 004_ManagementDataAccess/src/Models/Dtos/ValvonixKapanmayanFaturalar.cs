/*
 * Holds auto-properties with no logic, and Logicalref is the only non-nullable member.
 */
using System;

namespace ManagementDataAccess.Models;

public partial class ValvonixKapanmayanFaturalar
{
    public int Logicalref { get; set; }

    public int? Cardref { get; set; }

    public DateTime? Date { get; set; }

    public short? Modulenr { get; set; }

    public short? Sign { get; set; }

    public int? Ficheref { get; set; }

    public short? Trcode { get; set; }

    public DateTime? Procdate { get; set; }

    public string Definition { get; set; }

    public string Telno { get; set; }

    public string Ficheno { get; set; }

    /// <summary>
    /// The three amounts are set independently. Arithmetic with a null operand, such as
    /// FaturaTutari 100 minus a null OdenenTutar, yields null.
    /// </summary>
    public double? FaturaTutari { get; set; }

    public double? OdenenTutar { get; set; }

    public double? KalanTutar { get; set; }

    public int? GunSayisi { get; set; }

    public double? GunTutar { get; set; }

    public string Tur { get; set; }
}
