/*
 * Holds one project row as a plain mutable property bag, with nullable members for optional values
 * and Code as its one required string.
 */
#pragma warning disable CS1591
namespace ManagementDataAccess.Models;

public class LgProject
{
    /// <summary>
    /// Unlike LgPrclist, Logicalref carries no [Key] attribute in this class; as an int it reads 0
    /// until assigned.
    /// </summary>
    public int Logicalref { get; set; }

    /// <summary>
    /// = null! removes the nullable warning but leaves Code null on a new instance until something
    /// sets it.
    /// </summary>
    public string Code { get; set; } = null!;

    public string? Name { get; set; }

    public string? Specode { get; set; }

    public string? Cyphcode { get; set; }

    public short? CapiblockCreatedby { get; set; }

    public DateTime? CapiblockCreadeddate { get; set; }

    public short? CapiblockCreatedhour { get; set; }

    public short? CapiblockCreatedmin { get; set; }

    public short? CapiblockCreatedsec { get; set; }

    public short? CapiblockModifiedby { get; set; }

    public DateTime? CapiblockModifieddate { get; set; }

    public short? CapiblockModifiedhour { get; set; }

    public short? CapiblockModifiedmin { get; set; }

    public short? CapiblockModifiedsec { get; set; }

    public short? Active { get; set; }

    public short? Siteid { get; set; }

    public short? Recstatus { get; set; }

    public int? Orglogicref { get; set; }

    public int? Wfstatus { get; set; }

    public DateTime? Begdate { get; set; }

    public DateTime? Enddate { get; set; }

    public string? Prjrespon { get; set; }

    public string? Guid { get; set; }

    public short? Ioctrl { get; set; }

    public string? Specode2 { get; set; }

    public string? Specode3 { get; set; }

    public string? Specode4 { get; set; }

    public string? Specode5 { get; set; }
}
#pragma warning restore CS1591
