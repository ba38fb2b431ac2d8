/*
 * Holds one row pairing Parentusref and Childusref with two double? factors, all settable and
 * unchecked, keyed by Logicalref.
 */
using System.ComponentModel.DataAnnotations;

namespace ManagementDataAccess.Models;

public class LgUnitsetc
{
    [Key]
    public int Logicalref { get; set; }

    public int? Parentusref { get; set; }

    public int? Childusref { get; set; }

    public double? Convfact1 { get; set; }

    public double? Convfact2 { get; set; }
}
