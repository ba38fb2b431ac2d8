/*
 * Shapes a credit card slip for the Logo REST account slip service. KrediKarti is the header with
 * totals, bank account and terminal number. TRANSACTIONS wraps its list of Transaction lines, each
 * carrying the account, debit or credit, bank account and card details.
 */
namespace ManagementDataAccess.Entities;

/// <summary>
/// Logo REST cari hesap fişi (arpSlips): kredi kartı fişi (70) ve kredi kartı iade fişi (72)
/// </summary>
public class RestServisKrediKartiEntity
{
    public class KrediKarti
    {
        public int TYPE { get; set; }

        public string? NUMBER { get; set; }

        public DateTime DATE { get; set; }

        /// <summary>
        /// The time is held three ways, as HOUR, MINUTE and TIME, each set independently.
        /// </summary>
        public int HOUR { get; set; }

        public int MINUTE { get; set; }

        public int TIME { get; set; }

        public string? NOTES1 { get; set; }

        public string? BANKACC_CODE { get; set; }

        public int CLCARDREF { get; set; }

        /// <summary>
        /// TOTAL_DEBIT and TOTAL_CREDIT are plain properties, not computed from the line amounts.
        /// </summary>
        public double TOTAL_DEBIT { get; set; }

        public double TOTAL_CREDIT { get; set; }

        public int AFFECT_RISK { get; set; }

        public string? AUXIL_CODE { get; set; }

        public string? AUTH_CODE { get; set; }

        public string? POS_TERMINAL_NR { get; set; }

        public short DEPARTMENT { get; set; }

        public int SALESMANREF { get; set; }

        public string? GUID { get; set; }

        /// <summary>
        /// Refers to the nested TRANSACTIONS class, so items is a List&lt;Transaction&gt;; both
        /// start null.
        /// </summary>
        public TRANSACTIONS TRANSACTIONS { get; set; }
    }

    public class TRANSACTIONS
    {
        public List<Transaction> items { get; set; }
    }

    public class Transaction
    {
        public int AFFECT_RISK { get; set; }

        public DateTime DOC_DATE { get; set; }

        public int CLIENTREF { get; set; }

        public double DEBIT { get; set; }

        public double CREDIT { get; set; }

        public int SALESMANREF { get; set; }

        /// <summary>
        /// BANKACCREF and BANKACC_CODE are separate properties, and the header carries its own
        /// BANKACC_CODE as well.
        /// </summary>
        public int BANKACCREF { get; set; }

        public string? BANKACC_CODE { get; set; }

        public string? AUTH_CODE { get; set; }

        public string? PAYMENT_CODE { get; set; }

        public string? DOC_NUMBER { get; set; }

        public string? CREDIT_CARD_NO { get; set; }

        public string? BATCH_NR { get; set; }

        public string? APPROVE_NR { get; set; }

        public short DEPARTMENT { get; set; }
    }
}
