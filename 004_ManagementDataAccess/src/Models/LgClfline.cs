/*
 * Maps one wide row keyed by Logicalref. Every other column is nullable and only [Key] is
 * annotated, so no length or range rule is enforced on the object. The columns mix amounts and
 * rates as doubles, codes and texts as strings, counters and flags as shorts, and nullable int
 * references, with creation and modification times split into date and hour, minute and second
 * parts.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace ManagementDataAccess.Models;

public class LgClfline
{
    [Key]
    public int Logicalref { get; set; }

    public short? Branch { get; set; }

    public double? Amount { get; set; }

    public int? Clientref { get; set; }

    public DateTime? Date { get; set; }

    public short? Trcode { get; set; }

    /// <summary>
    /// Sourcefref and Ftime are nullable ints; Ftime is stored as a single number and is not
    /// combined with Date in this class.
    /// </summary>
    public int? Sourcefref { get; set; }

    public int? Ftime { get; set; }

    public short? Modulenr { get; set; }

    public short? Sign { get; set; }

    public string? Tranno { get; set; }

    public double? Reportrate { get; set; }

    public double? Trrate { get; set; }

    public double? Reportnet { get; set; }

    public double? Trnet { get; set; }

    public int? Claccref { get; set; }

    public int? Clcenterref { get; set; }

    public int? Cashcenterref { get; set; }

    public int? Cashaccountref { get; set; }

    public int? Virmanref { get; set; }

    public short? Department { get; set; }

    public short? Linenr { get; set; }

    public short? Accounted { get; set; }

    public short? Trcurr { get; set; }

    public int? Extenref { get; set; }

    public int? Paydefref { get; set; }

    public int? Accficheref { get; set; }

    public short? Printcnt { get; set; }

    public short? CapiblockCreatedby { get; set; }

    public DateTime? CapiblockCreadeddate { get; set; }

    public short? CapiblockCreatedhour { get; set; }

    public short? CapiblockCreatedmin { get; set; }

    public short? CapiblockCreatedsec { get; set; }

    /// <summary>
    /// The modification hour, minute and second parts pair with CapiblockModifieddate, which is
    /// declared further down in the class.
    /// </summary>
    public short? CapiblockModifiedby { get; set; }

    public short? CapiblockModifiedhour { get; set; }

    public short? CapiblockModifiedmin { get; set; }

    public short? CapiblockModifiedsec { get; set; }

    public short? Cancelled { get; set; }

    public short? Trgflag { get; set; }

    public short? Lineexctyp { get; set; }

    public short? Onlyonepayline { get; set; }

    public short? Discflag { get; set; }

    public double? Discrate { get; set; }

    public double? Vatrate { get; set; }

    /// <summary>
    /// Cashamount and Vatamount are stored doubles. Nothing here derives Vatamount from Vatrate or
    /// Amount, so a changed rate does not update the amount.
    /// </summary>
    public double? Cashamount { get; set; }

    public int? Discaccref { get; set; }

    public int? Disccenref { get; set; }

    public int? Vatraccref { get; set; }

    public int? Vatrcenref { get; set; }

    public int? Paymentref { get; set; }

    public double? Vatamount { get; set; }

    public short? Siteid { get; set; }

    public short? Recstatus { get; set; }

    public int? Orglogicref { get; set; }

    public double? Infidx { get; set; }

    public int? Poscommaccref { get; set; }

    public int? Poscommcenref { get; set; }

    public int? Pointcommaccref { get; set; }

    public int? Pointcommcenref { get; set; }

    public int? Clprjref { get; set; }

    public short? Status { get; set; }

    public int? Eximfileref { get; set; }

    public short? Eximprocnr { get; set; }

    /// <summary>
    /// Month and Year are shorts independent of Date. A year fits, since the upper limit is 32767,
    /// but nothing keeps them matching the month and year of Date.
    /// </summary>
    public short? Month { get; set; }

    public short? Year { get; set; }

    public double? Fundsharerat { get; set; }

    public short? Affectcollatrl { get; set; }

    public short? Grpfirmtrans { get; set; }

    public int? Reflvataccref { get; set; }

    public int? Reflvatothaccref { get; set; }

    public short? Affectrisk { get; set; }

    public int? Batchnr { get; set; }

    public int? Approvenr { get; set; }

    public int? Euvatstatus { get; set; }

    public short? Eximtype { get; set; }

    public short? Eidistflnnr { get; set; }

    public short? Eisrvdsttyp { get; set; }

    public int? Salesmanref { get; set; }

    public int? Bankaccref { get; set; }

    public int? Bnaccref { get; set; }

    public int? Instalref { get; set; }

    /// <summary>
    /// Devir, Devirmodulenr and Devirprocdate are three separate columns of different types (short,
    /// int, DateTime); none is derived from the others.
    /// </summary>
    public short? Devir { get; set; }

    public int? Devirmodulenr { get; set; }

    public int? Offerref { get; set; }

    public int? Retccfcref { get; set; }

    public int? Emflineref { get; set; }

    public short? Fromexchdiff { get; set; }

    public short? Candeduct { get; set; }

    public short? Deductionpart1 { get; set; }

    public short? Deductionpart2 { get; set; }

    public short? Underdeductlimit { get; set; }

    public int? Vatdeductcenref { get; set; }

    public int? Vatdeductothaccref { get; set; }

    public int? Vatdeductothcenref { get; set; }

    public short? Cantcrededuct { get; set; }

    /// <summary>
    /// Specode and Specode2 are two distinct string columns; writing one leaves the other
    /// unchanged.
    /// </summary>
    public string? Specode { get; set; }

    public string? Cyphcode { get; set; }

    public string? Docode { get; set; }

    public string? Lineexp { get; set; }

    public string? Tradinggrp { get; set; }

    public string? Cheqinfo { get; set; }

    public string? Creditcno { get; set; }

    public string? Batchnum { get; set; }

    public string? Approvenum { get; set; }

    public string? Orglogoid { get; set; }

    public short? Eximdisttyp { get; set; }

    public int? Bncenterref { get; set; }

    public double? Vatdeductrate { get; set; }

    public int? Vatdeductaccref { get; set; }

    /// <summary>
    /// Guid is kept as a string, so any text is accepted without a format check.
    /// </summary>
    public string? Guid { get; set; }

    public short? Paidincash { get; set; }

    /// <summary>
    /// Brutamount, Netamount and their tr and rep variants are six independent doubles; no
    /// calculation between them happens in this class.
    /// </summary>
    public double? Brutamount { get; set; }

    public double? Netamount { get; set; }

    public double? Brutamounttr { get; set; }

    public double? Netamounttr { get; set; }

    public double? Brutamountrep { get; set; }

    public double? Netamountrep { get; set; }

    /// <summary>
    /// Bnlntrcurr, Bnlntrrate and Bnlntrnet form another curr, rate and net trio, separate from
    /// Trcurr, Trrate and Trnet.
    /// </summary>
    public short? Bnlntrcurr { get; set; }

    public double? Bnlntrrate { get; set; }

    public double? Bnlntrnet { get; set; }

    public DateTime? Docdate { get; set; }

    public DateTime? CapiblockModifieddate { get; set; }

    public DateTime? Printdate { get; set; }

    public double? Incdeductamnt { get; set; }

    /// <summary>
    /// Affectcost is a nullable short like the other small flag columns, so a null read is distinct
    /// from 0.
    /// </summary>
    public short? Affectcost { get; set; }

    public string? Servreasondef { get; set; }

    public DateTime? Devirprocdate { get; set; }

    public short? Forexim { get; set; }

    public string? Eximfilecodeclf { get; set; }

    public string? Specode2 { get; set; }
}
