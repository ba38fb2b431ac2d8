/*
 * Holds auto-properties only. Logicalref alone is non-nullable and reads 0 when unassigned, while
 * the dates and Amount may be null.
 */
using System;

namespace ManagementDataAccess.Models;

public partial class ValvonixCscard
{
    public int Logicalref { get; set; }

    public string Tur { get; set; }

    public string Owing { get; set; }

    public string Durum { get; set; }

    public string Portfoyno { get; set; }

    public string Serino { get; set; }

    public DateTime? Duedate { get; set; }

    public DateTime? Setdate { get; set; }

    public double? Amount { get; set; }

    public int? Rollref { get; set; }
}
