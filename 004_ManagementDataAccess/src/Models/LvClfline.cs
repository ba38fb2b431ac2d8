/*
 * View row keyed by Logicalref; only that one column is mapped.
 */
using System.ComponentModel.DataAnnotations;

namespace ManagementDataAccess.Models;

public class LvClfline
{
    [Key]
    public int Logicalref { get; set; }
}
