/*
 * Holds auto-properties with no logic, and Id is the only non-nullable value.
 */
namespace ManagementDataAccess.Models;

public partial class ValvonixKisiler
{
    public int Id { get; set; }

    public string AdSoyad { get; set; }

    public string Gorev { get; set; }

    public string Mail { get; set; }

    public string Telefon { get; set; }

    /// <summary>
    /// A bool? has three states, so callers testing Durum must also handle null.
    /// </summary>
    public bool? Durum { get; set; }

    public int? MusteriId { get; set; }

    public string Aciklama { get; set; }

    public string ClCode { get; set; }

    public string ClName { get; set; }
}
