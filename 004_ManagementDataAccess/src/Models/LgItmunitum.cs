/*
 * Row keyed by Logicalref with nullable Itemref, Linenr and Unitlineref plus two double factors.
 * No conversion is computed here; the factors are only stored.
 */
using System.ComponentModel.DataAnnotations;

namespace ManagementDataAccess.Models;

public class LgItmunitum
{
    [Key]
    public int Logicalref { get; set; }

    public int? Itemref { get; set; }

    public short? Linenr { get; set; }

    public int? Unitlineref { get; set; }

    public double? Convfact1 { get; set; }

    public double? Convfact2 { get; set; }
}
