/*
 * Row shape keyed by Logicalref, with a nullable short Nr and a nullable Name.
 */
using System.ComponentModel.DataAnnotations;

namespace ManagementDataAccess.Models;

public class LCapiuser
{
    [Key]
    public int Logicalref { get; set; }

    public short? Nr { get; set; }

    public string? Name { get; set; }
}
