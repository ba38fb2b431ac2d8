/*
 * Row shape keyed by Logicalref, with nullable short Firmnr and Nr and a nullable Name.
 */
using System.ComponentModel.DataAnnotations;

namespace ManagementDataAccess.Models;

public class LCapiWhouse
{
    [Key]
    public int Logicalref { get; set; }

    public short? Firmnr { get; set; }

    public short? Nr { get; set; }

    public string? Name { get; set; }
}
