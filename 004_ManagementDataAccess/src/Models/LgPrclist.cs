#pragma warning disable CS1591
using System.ComponentModel.DataAnnotations;

namespace ManagementDataAccess.Models;

public class LgPrclist
{
    /// <summary>
    /// [Key] marks Logicalref as the primary key for DataAnnotations-aware frameworks such as
    /// Entity Framework Core; as a non-nullable int it reads 0 on a new instance until assigned.
    /// </summary>
    [Key]
    public int Logicalref { get; set; }

    public int? Cardref { get; set; }

    public string? Clientcode { get; set; }

    public string? Clspecode { get; set; }

    public int? Payplanref { get; set; }

    /// <summary>
    /// Price is a double?, so decimal amounts are binary approximations: 0.1 + 0.2 yields
    /// 0.30000000000000004, and comparisons need a tolerance rather than ==.
    /// </summary>
    public double? Price { get; set; }

    public int? Uomref { get; set; }

    public short? Incvat { get; set; }

    public short? Currency { get; set; }

    public short? Priority { get; set; }

    public short? Ptype { get; set; }

    public short? Mtrltype { get; set; }

    public int? Leadtime { get; set; }

    public DateTime? Begdate { get; set; }

    public DateTime? Enddate { get; set; }

    public string? Condition { get; set; }

    public string? Shiptyp { get; set; }

    public short? Specialized { get; set; }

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

    public short? Siteid { get; set; }

    public short? Recstatus { get; set; }

    public int? Orglogicref { get; set; }

    public int? Wfstatus { get; set; }

    public short? Unitconvert { get; set; }

    public int? Extaccessflags { get; set; }

    public string? Cyphcode { get; set; }

    public string? Orglogoid { get; set; }

    public string? Tradinggrp { get; set; }

    public int? Begtime { get; set; }

    public int? Endtime { get; set; }

    public string? Definition { get; set; }

    public string? Code { get; set; }

    /// <summary>
    /// Grpcode is the only non-nullable string here; = null! only silences the nullable warning, so
    /// a fresh instance still returns null from it.
    /// </summary>
    public string Grpcode { get; set; } = null!;

    public short? Ordernr { get; set; }

    public string? Geniuspaytype { get; set; }

    public int? Geniusshpnr { get; set; }

    /// <summary>
    /// The three Prcaltertyp/Prcalterlmt pairs are separate properties, not a collection; code
    /// handling them must name each pair.
    /// </summary>
    public short? Prcaltertyp1 { get; set; }

    public double? Prcalterlmt1 { get; set; }

    public short? Prcaltertyp2 { get; set; }

    public double? Prcalterlmt2 { get; set; }

    public short? Prcaltertyp3 { get; set; }

    public double? Prcalterlmt3 { get; set; }

    public short? Active { get; set; }

    public int? Purchcontref { get; set; }

    public short? Branch { get; set; }

    public double? Costval { get; set; }

    public string? Cltradinggrp { get; set; }

    public string? Clcyphcode { get; set; }

    public string? Clspecode2 { get; set; }

    public string? Clspecode3 { get; set; }

    public string? Clspecode4 { get; set; }

    public string? Clspecode5 { get; set; }

    public string? Globalid { get; set; }

    public string? Variantcode { get; set; }

    public int? Wflowcrdref { get; set; }

    public string? Guid { get; set; }

    public int? Projectref { get; set; }
    
    public int? Markref { get; set; }

    public string? Trspecode { get; set; }
    
    public int? Notifycrdref { get; set; }
}
#pragma warning restore CS1591
