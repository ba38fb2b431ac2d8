using System.ComponentModel.DataAnnotations;

namespace ManagementDataAccess.Models;

public class LShpagent
{
    [Key]
    public int Logicalref { get; set; }
}
