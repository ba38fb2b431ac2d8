// 'items' sınıf adı BllRestServis'in yazdığı gibi (Logo REST alan adı)
#pragma warning disable CS8981

namespace ManagementDataAccess.Entities;

/// <summary>
/// Logo REST kasa fişi (safeDepositSlips): nakit tahsilat ve nakit ödeme
/// </summary>
public class RestServisNakitTahsilatOdemeEntity
{
    /// <summary>
    /// Header of one slip record. Property names double as the field names a serializer writes by
    /// default, so renaming one changes the emitted name unless a name attribute is added.
    /// </summary>
    public class SD_TRANSACTION
    {
        public int TYPE { get; set; }

        public int SIGN { get; set; }

        public string? SD_CODE { get; set; }

        /// <summary>
        /// DATE and DOC_DATE are not nullable, so an unset one holds DateTime.MinValue. HOUR,
        /// MINUTE and TIME are separate ints next to DATE.
        /// </summary>
        public DateTime DATE { get; set; }

        public int HOUR { get; set; }

        public int MINUTE { get; set; }

        public int TIME { get; set; }

        public string? DESCRIPTION { get; set; }

        public string? MASTER_TITLE { get; set; }

        public double AMOUNT { get; set; }

        public string? DOC_NUMBER { get; set; }

        public DateTime DOC_DATE { get; set; }

        public short DEPARTMENT { get; set; }

        public int SALESMANREF { get; set; }

        public string? AUXIL_CODE { get; set; }

        public string? AUTH_CODE { get; set; }

        public string? GUID { get; set; }

        /// <summary>
        /// No initializer creates ATTACHMENT_ARP or its items list, so both start null and must be
        /// created before lines are added.
        /// </summary>
        public ATTACHMENT_ARP ATTACHMENT_ARP { get; set; }
    }

    public class ATTACHMENT_ARP
    {
        public List<items> items { get; set; }
    }

    public class items
    {
        public int SIGN { get; set; }

        /// <summary>
        /// CREDIT and DEBIT are separate doubles per line; nothing here derives them from AMOUNT or
        /// SIGN.
        /// </summary>
        public double CREDIT { get; set; }

        public double DEBIT { get; set; }

        public string? DOC_NUMBER { get; set; }

        public string? TRANNO { get; set; }

        public int AFFECT_RISK { get; set; }

        public DateTime DOC_DATE { get; set; }

        public int CLIENTREF { get; set; }

        public int SALESMANREF { get; set; }

        public short DEPARTMENT { get; set; }
    }
}
