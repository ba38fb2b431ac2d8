/*
 * Row shape keyed by Logicalref, with nullable Code, Definition and Specode strings and a nullable
 * short Active value.
 */
using System.ComponentModel.DataAnnotations;

namespace ManagementDataAccess.Models;

public class LgBankacc
{
    [Key]
    public int Logicalref { get; set; }

    public string? Code { get; set; }

    public string? Definition { get; set; }

    public string? Specode { get; set; }

    public short? Active { get; set; }
}
