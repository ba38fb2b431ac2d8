/*
 * Entity row of the LG_<firma>_<dönem>_KSLINES table, which LogoContext maps per firm and period.
 * Logicalref is the primary key through [Key], so the context's key fallback is not used. Every
 * other property is nullable, so NULL columns load without error. No column attributes are used.
 * LogoContext.LogoAdi derives each column name from the property name: it upper-cases it and
 * inserts an underscore wherever a lowercase letter or digit is followed by an uppercase one.
 * Renaming a property therefore changes which column it reads.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace ManagementDataAccess.Models;

public class LgKsline
{
    /// <summary>
    /// Because the key is declared here, LogoContext skips its by-name Logicalref lookup, and the
    /// column resolves to LOGICALREF.
    /// </summary>
    [Key]
    public int Logicalref { get; set; }

    public string? Ficheno { get; set; }

    public int? Salesmanref { get; set; }

    /// <summary>
    /// Maps to DATE_, not DATE, because the converted name DATE is in LogoContext's list of names
    /// that get a trailing underscore.
    /// </summary>
    public DateTime? Date { get; set; }

    /// <summary>
    /// Held as double, so the decimal(18,2) precision convention in ConfigureConventions does not
    /// apply to this or the other double amounts.
    /// </summary>
    public double? Amount { get; set; }

    public double? Trnet { get; set; }

    public short? Department { get; set; }

    public string? Guid { get; set; }

    public int? Cardref { get; set; }

    public int? Vcardref { get; set; }

    public int? Transref { get; set; }

    public int? Accref { get; set; }

    public int? Centerref { get; set; }

    public int? Csaccref { get; set; }

    public int? Cscenterref { get; set; }

    /// <summary>
    /// Hour and Minute map to HOUR_ and MINUTE_ through the same trailing-underscore list as Date.
    /// </summary>
    public short? Hour { get; set; }

    public short? Minute { get; set; }

    public short? Trcode { get; set; }

    public short? Branch { get; set; }

    public short? Destbranch { get; set; }

    public short? Destdepartment { get; set; }

    public string? Specode { get; set; }

    public string? Cyphcode { get; set; }

    public string? Custtitle { get; set; }

    public string? Lineexp { get; set; }

    public double? Reportrate { get; set; }

    public double? Reportnet { get; set; }

    public double? Trrate { get; set; }

    public short? Trcurr { get; set; }

    public short? Sign { get; set; }

    public short? Accounted { get; set; }

    public short? Cancelled { get; set; }

    public int? Accficheref { get; set; }

    public short? Printcnt { get; set; }

    /// <summary>
    /// The two capitalised words split into CAPIBLOCK_CREATEDBY, and the same split gives the other
    /// Capiblock columns below.
    /// </summary>
    public short? CapiblockCreatedby { get; set; }

    /// <summary>
    /// The spelling must stay exactly as written: it becomes CAPIBLOCK_CREADEDDATE, and any other
    /// spelling would point at another column name.
    /// </summary>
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

    public short? Gpoptype { get; set; }

    public double? Gpincometacrat { get; set; }

    public double? Gpfundsharerat { get; set; }

    public string? Gpplate { get; set; }

    public int? Gptaxacc { get; set; }

    public int? Gpfundacc { get; set; }

    public string? Gpaddr { get; set; }

    public double? Smmvatrate { get; set; }

    public int? Smmvatacref { get; set; }

    public int? Smmvatcentref { get; set; }

    public string? Smmdocode { get; set; }

    public double? Infidx { get; set; }

    public string? Trangrpno { get; set; }

    /// <summary>
    /// Maps to TRANGRPLINENO with no trailing underscore, since only the exact name LINENO is in
    /// the list.
    /// </summary>
    public short? Trangrplineno { get; set; }

    public string? Orglogoid { get; set; }

    public short? Vatinc { get; set; }

    public double? Vatrat { get; set; }

    public int? Vataccref { get; set; }

    public double? Vattot { get; set; }

    public int? Projectref { get; set; }

    public int? Cstransref { get; set; }

    public short? Status { get; set; }

    public int? Wflowcrdref { get; set; }

    public short? Affectcollatrl { get; set; }

    public short? Grpfirmtrans { get; set; }

    public string? Tranno { get; set; }

    public string? Docode { get; set; }

    public short? Affectrisk { get; set; }

    public short? Reflected { get; set; }

    public int? Reflaccficheref { get; set; }

    public short? Cancelledreflacc { get; set; }

    public string? Taxnr { get; set; }

    public short? Approve { get; set; }

    public DateTime? Approvedate { get; set; }

    public string? Tckno { get; set; }

    public short? Isperscomp { get; set; }

    public short? Eximtype { get; set; }

    public int? Eximfileref { get; set; }

    public short? Eximprocnr { get; set; }

    public short? Eidistflnnr { get; set; }

    public short? Eisrvdsttyp { get; set; }

    public short? Eximdisttyp { get; set; }

    public DateTime? Docdate { get; set; }

    public int? Offerref { get; set; }

    public int? Emflineref { get; set; }

    public short? Candeduct { get; set; }

    public short? Deductionpart1 { get; set; }

    public short? Deductionpart2 { get; set; }

    public short? Underdeductlimit { get; set; }

    public double? Vatdeductrate { get; set; }

    public int? Vatdeductaccref { get; set; }

    public int? Vatdeductothaccref { get; set; }

    public int? Vatdeductcenref { get; set; }

    public int? Vatdeductothcenref { get; set; }

    public short? Cantcrededuct { get; set; }

    public short? Cltrcurr { get; set; }

    public double? Cltrrate { get; set; }

    public double? Cltrnet { get; set; }

    public double? Brutamount { get; set; }

    public double? Netamount { get; set; }

    public double? Brutamounttr { get; set; }

    public double? Netamounttr { get; set; }

    public double? Brutamountrep { get; set; }

    public double? Netamountrep { get; set; }

    public short? Crcardwzd { get; set; }

    public string? Smmserialcode { get; set; }

    public int? Cashaccref { get; set; }

    public int? Cashcenref { get; set; }

    public DateTime? Printdate { get; set; }

    public double? Incdeductamnt { get; set; }

    public short? Affectcost { get; set; }

    /// <summary>
    /// No underscore goes before the digit, because the split needs an uppercase letter next:
    /// Custtitle2 maps to CUSTTITLE2.
    /// </summary>
    public string? Custtitle2 { get; set; }

    public string? Typecode { get; set; }

    public short? Einvoice { get; set; }

    public string? Deductcode { get; set; }

    /// <summary>
    /// An int column mapped to TIME_, with the trailing underscore like Date.
    /// </summary>
    public int? Time { get; set; }

    public string? Servreasondef { get; set; }

    public short? Electdoc { get; set; }

    public int? Notifycrdref { get; set; }

    public int? Gibaccficheref { get; set; }

    public int? Partialcspayref { get; set; }

    public string? Custtitle3 { get; set; }

    public int? Gibincmtaxref { get; set; }
}
