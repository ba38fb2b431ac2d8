/*
 * Holds auto-properties with no behaviour. Logicalref is the only non-nullable value and defaults
 * to 0.
 */
using System;

namespace ManagementDataAccess.Models;

public partial class ValvonixDemandline
{
    public int Logicalref { get; set; }

    public string Ficheno { get; set; }

    public DateTime? Date { get; set; }

    public string Docode { get; set; }

    public string Specode { get; set; }

    public string Cyphcode { get; set; }

    public short? Sourceindex { get; set; }

    public short? Status { get; set; }

    public int? Itemref { get; set; }

    /// <summary>
    /// Amount, Meetamnt and Price are separate double? values with nothing tying them together, and
    /// arithmetic with a null among them yields null.
    /// </summary>
    public double? Amount { get; set; }

    public double? Meetamnt { get; set; }

    public double? Price { get; set; }

    public short? Linestatus { get; set; }

    public string Lineexp { get; set; }

    public string Username { get; set; }

    public string UrunKodu { get; set; }

    public string UrunAdi { get; set; }

    public string Unitname { get; set; }

    public string Name { get; set; }

    public int? Clientref { get; set; }

    public string Definition { get; set; }
}
