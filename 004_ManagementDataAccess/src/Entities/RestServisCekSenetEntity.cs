/*
 * Shapes a cheque and promissory note roll for the Logo REST service. OdemeTahsilat is the roll
 * header, and its TRANSACTIONS wraps the items list. Each nested Item is one cheque or note
 * carrying amounts, bank, due date, guarantors and creation time.
 */
namespace ManagementDataAccess.Entities;

/// <summary>
/// Logo REST çek/senet bordrosu (chequeAndPnoteRolls): tahsilat ve ödeme
/// </summary>
public class RestServisCekSenetEntity
{
    public class OdemeTahsilat
    {
        public int TYPE { get; set; }

        public int MASTER_MODULE { get; set; }

        public string? MASTER_CODE { get; set; }

        public int CARDREF { get; set; }

        public string? NUMBER { get; set; }

        public string? DOC_NUMBER { get; set; }

        public DateTime DATE { get; set; }

        public double TOTAL { get; set; }

        public int AFFECT_RISK { get; set; }

        public int DEPARTMENT { get; set; }

        /// <summary>
        /// Inside this class, TRANSACTIONS resolves to the nested class below, and both it and its
        /// items list start null.
        /// </summary>
        public TRANSACTIONS TRANSACTIONS { get; set; }
    }

    public class TRANSACTIONS
    {
        public List<Item> items { get; set; }
    }

    /// <summary>
    /// This nested Item hides ManagementDataAccess.Entities.Item within this class, so
    /// List&lt;Item&gt; here means the cheque item.
    /// </summary>
    public class Item
    {
        public int TYPE { get; set; }

        public string? NUMBER { get; set; }

        public string? SERIAL_NR { get; set; }

        /// <summary>
        /// AMOUNT, TC_AMOUNT and RC_AMOUNT are separate values, and nothing here keeps them in
        /// step.
        /// </summary>
        public double AMOUNT { get; set; }

        public double TC_AMOUNT { get; set; }

        public double RC_AMOUNT { get; set; }

        public string? BANK_TITLE { get; set; }

        public string? CITY { get; set; }

        public int CARDREF { get; set; }

        public int SALESMANREF { get; set; }

        public DateTime DUE_DATE { get; set; }

        public string? GUARANTOR { get; set; }

        public string? GUARANTOR2 { get; set; }

        public string? INFORMANT { get; set; }

        public string? OWING { get; set; }

        public string? TAX_NR { get; set; }

        public int CREATED_BY { get; set; }

        /// <summary>
        /// The creation time is split into separate hour, minute and second integers.
        /// </summary>
        public int HOUR_CREATED { get; set; }

        public int MIN_CREATED { get; set; }

        public int SEC_CREATED { get; set; }
    }
}
