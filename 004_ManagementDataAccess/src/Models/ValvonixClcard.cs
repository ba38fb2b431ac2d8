/*
 * Not in LogoContext's fixed table map, so its Valvonix prefix gives the table
 * VALVONIX_<firma>_<dönem>_CLCARD. Logicalref is the key. Column names come from LogoAdi, so
 * Telnrs1 reads TELNRS1 and Emailaddr reads EMAILADDR.
 */
using System.ComponentModel.DataAnnotations;

namespace ManagementDataAccess.Models;

public class ValvonixClcard
{
    [Key]
    public int Logicalref { get; set; }

    public string? Code { get; set; }

    // BllVwCariKart.Listele'nin süzdüğü sütunlar
    public short? Active { get; set; }

    public short? Cardtype { get; set; }

    /// <summary>
    /// Maps to DEFINITION_, since DEFINITION is in the trailing-underscore list.
    /// </summary>
    public string? Definition { get; set; }

    public string? Cyphcode { get; set; }

    public string? Specode { get; set; }

    public string? Specode2 { get; set; }

    public string? Specode3 { get; set; }

    public string? Specode4 { get; set; }

    public string? Specode5 { get; set; }

    public string? City { get; set; }

    // CariEkleGuncelle'nin yazdığı sütunlar
    public string? Addr1 { get; set; }

    public string? Town { get; set; }

    public string? Telnrs1 { get; set; }

    public string? Emailaddr { get; set; }

    public string? Taxnr { get; set; }

    public string? Taxoffice { get; set; }

    public string? Tckno { get; set; }

    public string? Incharge { get; set; }
}
