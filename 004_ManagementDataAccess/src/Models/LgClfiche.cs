/*
 * Maps one row keyed by Logicalref in which every other column is nullable. The only annotation is
 * [Key], so nothing on the object checks lengths, ranges or required values. Besides Date, it
 * holds Hour and Minute shorts, split creation and modification times, debit and credit doubles,
 * and many nullable int columns ending in ref.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace ManagementDataAccess.Models;

public class LgClfiche
{
    [Key]
    public int Logicalref { get; set; }

    public string? Ficheno { get; set; }

    public int? Salesmanref { get; set; }

    public DateTime? Date { get; set; }

    public short? Department { get; set; }

    public string? Guid { get; set; }

    /// <summary>
    /// Hour and Minute sit beside Date rather than inside it. A combined value is Date plus those
    /// parts; for example, Hour 16 and Minute 45 give 16:45 on that day, and either part may be
    /// null on its own.
    /// </summary>
    public short? Hour { get; set; }

    public short? Minute { get; set; }

    public short? Trcode { get; set; }

    public short? Branch { get; set; }

    public string? Cyphcode { get; set; }

    public short? Accounted { get; set; }

    public short? Cancelled { get; set; }

    public int? Accficheref { get; set; }

    public short? Printcnt { get; set; }

    /// <summary>
    /// Creation is split into CapiblockCreadeddate plus hour, minute and second shorts, and
    /// modification in the CapiblockModified columns follows the same layout.
    /// </summary>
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

    public short? Cancelledacc { get; set; }

    public short? Genexctyp { get; set; }

    public short? Lineexctyp { get; set; }

    public string? Tradinggrp { get; set; }

    public short? Textinc { get; set; }

    public short? Siteid { get; set; }

    public short? Recstatus { get; set; }

    public int? Orglogicref { get; set; }

    public int? Wfstatus { get; set; }

    public string? Orglogoid { get; set; }

    public int? Projectref { get; set; }

    public int? Cstransref { get; set; }

    public short? Status { get; set; }

    public int? Wflowcrdref { get; set; }

    public short? Affectcollatrl { get; set; }

    public short? Grpfirmtrans { get; set; }

    public string? Docode { get; set; }

    public short? Affectrisk { get; set; }

    public short? Approve { get; set; }

    public DateTime? Approvedate { get; set; }

    public DateTime? Docdate { get; set; }

    public int? Cashaccref { get; set; }

    public int? Cashcenref { get; set; }

    public DateTime? Printdate { get; set; }

    public string? Typecode { get; set; }

    public short? Einvoice { get; set; }

    public string? Deductcode { get; set; }

    public int? Time { get; set; }

    public short? Electdoc { get; set; }

    public int? Notifycrdref { get; set; }

    public int? Gibaccficheref { get; set; }

    public int? Partialcspayref { get; set; }

    public int? Gibincmtaxref { get; set; }

    public int? Bnaccref { get; set; }

    public int? Bncenterref { get; set; }

    public int? Poscommaccref { get; set; }

    public int? Poscommcenref { get; set; }

    public int? Pointcommaccref { get; set; }

    public int? Pointcommcenref { get; set; }

    /// <summary>
    /// Devir and Forexim are nullable shorts stored as given, without a mapping to any enumeration
    /// in this class.
    /// </summary>
    public short? Devir { get; set; }

    public short? Forexim { get; set; }

    public int? Bankaccref { get; set; }

    public string? Speccode { get; set; }

    public string? Genexp1 { get; set; }

    public string? Genexp2 { get; set; }

    public string? Genexp3 { get; set; }

    public string? Genexp4 { get; set; }

    public string? Genexp5 { get; set; }

    public string? Genexp6 { get; set; }

    public double? Repdebit { get; set; }

    public double? Repcredit { get; set; }

    public int? Invoref { get; set; }

    public int? Clcardref { get; set; }

    /// <summary>
    /// Posterminalnr is a short and Posterminalnum a string; they are separate columns and nothing
    /// here keeps them in step.
    /// </summary>
    public short? Posterminalnr { get; set; }

    public string? Posterminalnum { get; set; }

    public short? Eximvat { get; set; }

    /// <summary>
    /// Debit and Credit, like Repdebit and Repcredit, are doubles, so amounts such as 0.1 are
    /// approximate and sums may differ slightly from exact decimal totals.
    /// </summary>
    public double? Debit { get; set; }

    public double? Credit { get; set; }
}
