/*
 * TalepId is a plain nullable int with no navigation property, so nothing here links rows
 * together.
 */
using System;

namespace ManagementDataAccess.Models;

public class DvTalepDetay
{
    public int Id { get; set; }

    public int? TalepId { get; set; }

    public int? PersonelId { get; set; }

    public DateTime? Tarih { get; set; }

    public string? TalepAciklama { get; set; }
}
