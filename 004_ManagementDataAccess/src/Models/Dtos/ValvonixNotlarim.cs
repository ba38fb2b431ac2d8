/*
 * Holds auto-properties. Id defaults to 0, and Status is int?, so null and 0 stay distinct.
 */
using System;

namespace ManagementDataAccess.Models;

public partial class ValvonixNotlarim
{
    public int Id { get; set; }

    public DateTime? TarihSaat { get; set; }

    public int? KullaniciId { get; set; }

    public string Aciklama { get; set; }

    public int? CariId { get; set; }

    public string Kodu { get; set; }

    public string CariAdi { get; set; }

    public int? Status { get; set; }
}
