using System.ComponentModel.DataAnnotations;

namespace ManagementDataAccess.Models;

public class LgShipinfo
{
    [Key]
    public int Logicalref { get; set; }

    public int? Clientref { get; set; }

    public short? Active { get; set; }
}
