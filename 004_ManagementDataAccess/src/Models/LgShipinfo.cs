/*
 * Entity for LG_<firma>_SHIPINFO, a table not split by period. Logicalref is the key, and Addr1
 * maps to ADDR1.
 */
using System.ComponentModel.DataAnnotations;

namespace ManagementDataAccess.Models;

public class LgShipinfo
{
    [Key]
    public int Logicalref { get; set; }

    public int? Clientref { get; set; }

    public string? Code { get; set; }

    public string? Name { get; set; }

    public string? Addr1 { get; set; }

    public string? Addr2 { get; set; }

    public string? City { get; set; }

    public string? Town { get; set; }

    public short? Active { get; set; }
}
