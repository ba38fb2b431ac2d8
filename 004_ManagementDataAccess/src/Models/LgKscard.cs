/*
 * Row keyed by Logicalref, with nullable Code and Name strings and a nullable short Active value.
 */
using System.ComponentModel.DataAnnotations;

namespace ManagementDataAccess.Models;

public class LgKscard
{
    [Key]
    public int Logicalref { get; set; }

    public string? Code { get; set; }

    public string? Name { get; set; }

    public short? Active { get; set; }
}
