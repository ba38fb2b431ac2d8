/*
 * Row keyed by Logicalref, pairing nullable Mainitemref and Subitemref ints with a nullable double
 * Convfact2.
 */
using System.ComponentModel.DataAnnotations;

namespace ManagementDataAccess.Models;

public class LgItemSubs
{
    [Key]
    public int Logicalref { get; set; }

    public int? Mainitemref { get; set; }

    public int? Subitemref { get; set; }

    public double? Convfact2 { get; set; }
}
