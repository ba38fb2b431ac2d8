/*
 * Maps a single row to an EF Core entity keyed by the int Logicalref via [Key], with every other
 * property nullable and no methods or navigation properties.
 */
using System;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ManagementDataAccess.Models;

public class LgPayplan
{
    [Key]
    public int Logicalref { get; set; }

    public string? Code { get; set; }

    public string? Definition { get; set; }

    public string? Specode { get; set; }

    public string? Cyphcode { get; set; }

    /// <summary>
    /// Earlyinterest and Lateinterest are independent double? values. The class applies no range or
    /// sign check, so both negatives and null are accepted.
    /// </summary>
    public double? Earlyinterest { get; set; }

    public double? Lateinterest { get; set; }

    public int? Counter { get; set; }

    public short? Wrkdays { get; set; }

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

    /// <summary>
    /// Ppgroupcode and Ppgroupref are stored side by side, and nothing here keeps the string and
    /// the int consistent with each other.
    /// </summary>
    public string? Ppgroupcode { get; set; }

    public int? Ppgroupref { get; set; }

    public int? Bankaccref { get; set; }

    public string? Definition2 { get; set; }

    public string? Globalcode { get; set; }

    /// <summary>
    /// Sepdays and Lastdaymonth are short? values, not bools or enums, so the class places no limit
    /// on what they hold.
    /// </summary>
    public short? Sepdays { get; set; }

    public short? Lastdaymonth { get; set; }
}
