/*
 * Row shape keyed by Logicalref, with nullable Code and Title strings.
 */
using System.ComponentModel.DataAnnotations;

namespace ManagementDataAccess.Models;

public class LShpagent
{
    [Key]
    public int Logicalref { get; set; }

    public string? Code { get; set; }

    public string? Title { get; set; }
}
