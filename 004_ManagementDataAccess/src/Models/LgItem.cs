/*
 * Minimal row shape: the Logicalref key plus a nullable short Tracktype.
 */
using System.ComponentModel.DataAnnotations;

namespace ManagementDataAccess.Models;

public class LgItem
{
    [Key]
    public int Logicalref { get; set; }

    public short? Tracktype { get; set; }
}
