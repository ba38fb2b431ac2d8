using System.ComponentModel.DataAnnotations;

namespace ManagementDataAccess.Models;

public class LgApprove
{
    [Key]
    public int Logicalref { get; set; }
}
