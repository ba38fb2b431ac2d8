/*
 * Maps one row keyed by Logicalref. All other columns are nullable, so null marks a missing value,
 * and Status is the only numeric column besides the key.
 */
using System.ComponentModel.DataAnnotations;

namespace ManagementDataAccess.Models;

public class DvPtCustomer
{
    [Key]
    public int Logicalref { get; set; }

    public string? Code { get; set; }

    public string? Definition { get; set; }

    public string? Specode { get; set; }

    public string? Cyphcode { get; set; }

    public string? Addr1 { get; set; }

    public string? Telnr1 { get; set; }

    public string? Emailaddr { get; set; }

    public string? Sector { get; set; }

    public string? Placeid { get; set; }

    public int? Status { get; set; }
}
