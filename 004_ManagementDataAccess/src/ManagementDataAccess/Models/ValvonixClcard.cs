using System.ComponentModel.DataAnnotations;

namespace ManagementDataAccess.Models;

public class ValvonixClcard
{
    [Key]
    public int Logicalref { get; set; }

    public string? Code { get; set; }
}
