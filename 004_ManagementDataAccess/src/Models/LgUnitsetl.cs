/*
 * Holds one row linked through the bare int? Unitsetref, with conversion factors and measurement
 * values stored as plain settable properties and nothing computed.
 */
using System.ComponentModel.DataAnnotations;

namespace ManagementDataAccess.Models;

public class LgUnitsetl
{
    [Key]
    public int Logicalref { get; set; }

    public string? Code { get; set; }

    public string? Name { get; set; }

    public int? Unitsetref { get; set; }

    public short? Linenr { get; set; }

    public short? Mainunit { get; set; }

    public double? Convfact1 { get; set; }

    public double? Convfact2 { get; set; }

    /// <summary>
    /// Each measurement double? from Width to Weight has a matching int? ref below, set
    /// independently. Area and Volume are not computed from Width, Length and Height, so dimensions
    /// of 2 by 3 by 4 leave Volume as stored rather than 24.
    /// </summary>
    public double? Width { get; set; }

    public double? Length { get; set; }

    public double? Height { get; set; }

    public double? Area { get; set; }

    public double? Volume { get; set; }

    public double? Weight { get; set; }

    public int? Widthref { get; set; }

    public int? Lengthref { get; set; }

    public int? Heightref { get; set; }

    public int? Arearef { get; set; }

    public int? Volumeref { get; set; }

    public int? Weightref { get; set; }

    public short? Divunit { get; set; }

    public string? Measurecode { get; set; }

    public string? Globalcode { get; set; }
}
