/*
 * Maps one wide row keyed by Logicalref. Every other column is nullable and only [Key] is
 * annotated, so lengths and ranges are not checked on the object. It combines dates, double
 * amounts and rates, and a block of Dept address and phone strings. Creation time is split into a
 * date plus hour, minute and second parts, which are declared at the end of the class.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace ManagementDataAccess.Models;

public class LgCscard
{
    [Key]
    public int Logicalref { get; set; }

    public short? Doc { get; set; }

    public short? Currstat { get; set; }

    public int? Ourbankref { get; set; }

    public string? Portfoyno { get; set; }

    public string? Serino { get; set; }

    public string? Bankname { get; set; }

    public string? Specode { get; set; }

    public string? Cyphcode { get; set; }

    public string? City { get; set; }

    public string? Owing { get; set; }

    public string? Kefil { get; set; }

    public string? Muhabir { get; set; }

    public short? Branch { get; set; }

    /// <summary>
    /// Duedate and Setdate are independent nullable dates; nothing here orders them or derives one
    /// from the other.
    /// </summary>
    public DateTime? Duedate { get; set; }

    public DateTime? Setdate { get; set; }

    public double? Stamp { get; set; }

    /// <summary>
    /// Amount, Trnet, Reportnet, Giroamount and the other doubles are binary floating point, so
    /// sums of them can differ slightly from exact decimal totals.
    /// </summary>
    public double? Amount { get; set; }

    public short? Trcurr { get; set; }

    public double? Trrate { get; set; }

    public double? Trnet { get; set; }

    public double? Reportrate { get; set; }

    public double? Reportnet { get; set; }

    public short? Riskupdate { get; set; }

    public short? Devir { get; set; }

    public short? Inuse { get; set; }

    public int? Extenref { get; set; }

    /// <summary>
    /// Creation uses CapiblockCreadeddate here, with its hour, minute and second parts declared at
    /// the end of the class. Modification has hour, minute and second parts but no date column in
    /// this model.
    /// </summary>
    public short? CapiblockCreatedby { get; set; }

    public DateTime? CapiblockCreadeddate { get; set; }

    public short? CapiblockModifiedby { get; set; }

    public short? CapiblockModifiedhour { get; set; }

    public short? CapiblockModifiedmin { get; set; }

    public short? CapiblockModifiedsec { get; set; }

    public double? Collreprate { get; set; }

    public double? Colltrrate { get; set; }

    public short? Cancelled { get; set; }

    public short? Lineexctyp { get; set; }

    public short? Textinc { get; set; }

    public short? Siteid { get; set; }

    public short? Recstatus { get; set; }

    public int? Orglogicref { get; set; }

    public int? Wfstatus { get; set; }

    public string? Bnbranchno { get; set; }

    public string? Bnaccountno { get; set; }

    /// <summary>
    /// The Dept columns are free strings; for example, Deptcity and Deptcitycode are stored side by
    /// side with no lookup tying the code to the name.
    /// </summary>
    public string? Deptaddr1 { get; set; }

    public string? Deptaddr2 { get; set; }

    public string? Deptcity { get; set; }

    public string? Deptcitycode { get; set; }

    public string? Deptcountry { get; set; }

    public string? Deptcountrycode { get; set; }

    public string? Deptpostcode { get; set; }

    public string? Depttelnrs1 { get; set; }

    public string? Depttelnrs2 { get; set; }

    public string? Deptfaxnr { get; set; }

    public string? Depttown { get; set; }

    public string? Depttowncode { get; set; }

    public string? Deptdistrict { get; set; }

    public string? Deptdistrictcode { get; set; }

    public short? Opstat { get; set; }

    public short? Printcnt { get; set; }

    /// <summary>
    /// Newserino sits beside Serino as a separate string, so setting one leaves the other
    /// unchanged.
    /// </summary>
    public string? Newserino { get; set; }

    public int? Projectref { get; set; }

    public string? Telcodes1 { get; set; }

    public string? Telcodes2 { get; set; }

    public string? Faxcode { get; set; }

    public short? Affectcollatrl { get; set; }

    public int? Collatrollref { get; set; }

    public int? Collatcardref { get; set; }

    public short? Affectrisk { get; set; }

    public double? Giroreprate { get; set; }

    public double? Girotrrate { get; set; }

    public string? Orglogoid { get; set; }

    public double? Giroamount { get; set; }

    public double? Girorepnet { get; set; }

    public short? Usegirorate { get; set; }

    public string? Taxnr { get; set; }

    public string? Iban { get; set; }

    public string? Tradinggrp { get; set; }

    public short? Useraisedval { get; set; }

    public double? Raisedvalamount { get; set; }

    public double? Raisedvalrepnet { get; set; }

    public int? Salesmanref { get; set; }

    public short? Subduration { get; set; }

    public short? Degactive { get; set; }

    public short? Degcurr { get; set; }

    public double? Degcurrrate { get; set; }

    public short? Ciro { get; set; }

    /// <summary>
    /// Kefil2 is a second string column next to Kefil, with no link between them in this class.
    /// </summary>
    public string? Kefil2 { get; set; }

    public string? Guid { get; set; }

    public int? Offerref { get; set; }

    public short? CapiblockCreatedhour { get; set; }

    public short? CapiblockCreatedmin { get; set; }

    public short? CapiblockCreatedsec { get; set; }
}
