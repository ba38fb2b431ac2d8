/*
 * Holds one row of code definitions keyed by Logicalref, with a required Specode string and
 * optional descriptive fields.
 */
#pragma warning disable CS1591
namespace ManagementDataAccess.Models;

public class LgSpecode
{
    public int Logicalref { get; set; }

    public short? Codetype { get; set; }

    public short? Specodetype { get; set; }

    /// <summary>
    /// The property shares its name with the column-style member, not the class; = null! leaves it
    /// null until set.
    /// </summary>
    public string Specode { get; set; } = null!;

    public string? Definition { get; set; }

    public short? Color { get; set; }

    public int? Wincolor { get; set; }

    public short? Siteid { get; set; }

    public short? Recstatus { get; set; }

    public int? Orglogicref { get; set; }

    /// <summary>
    /// Spetyp1 to Spetyp5 are five separate short? values, each accepting -32768 to 32767 or null.
    /// </summary>
    public short? Spetyp1 { get; set; }

    public short? Spetyp2 { get; set; }

    public short? Spetyp3 { get; set; }

    public short? Spetyp4 { get; set; }

    public short? Spetyp5 { get; set; }

    public string? Globalid { get; set; }

    public string? Definition2 { get; set; }

    public string? Definition3 { get; set; }
}
#pragma warning restore CS1591
