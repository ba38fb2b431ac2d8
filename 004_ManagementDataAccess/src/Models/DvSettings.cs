/*
 * Keeps AyarlarJson as raw text; nothing here parses or validates it.
 */
namespace ManagementDataAccess.Models;

public class DvSettings
{
    public int Id { get; set; }

    public string? AyarlarJson { get; set; }

    public string? Aciklama { get; set; }
}
