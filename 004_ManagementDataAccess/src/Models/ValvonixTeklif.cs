/*
 * Holds one header record as public auto-properties with no logic. It combines code and contact
 * text with totals, currency, revision and status values, and only Logicalref is non-nullable.
 */
namespace ManagementDataAccess.Models
{
    public class ValvonixTeklif
    {
        /// <summary>
        /// CariId is a separate nullable int from Clientref, and the class does not require the two
        /// to match.
        /// </summary>
        public int? CariId { get; set; }
        public string? Code { get; set; }
        public string? Definition { get; set; }
        public string? City { get; set; }
        public string? Town { get; set; }
        public string? Telnrs1 { get; set; }
        public string? Emailaddr { get; set; }
        public string? Slscode { get; set; }
        public string? Slsname { get; set; }
        public string? Deponame { get; set; }
        public string? Odemeplan { get; set; }
        public string? Clspecode { get; set; }
        public string? Clcyphcode { get; set; }
        public string? Addr1 { get; set; }
        public string? Addr2 { get; set; }
        public string? Taxnr { get; set; }
        public string? Tckno { get; set; }
        public string? Taxoffice { get; set; }
        public int Logicalref { get; set; }
        public short? Trcode { get; set; }
        public int? Cltype { get; set; }
        public string? Ficheno { get; set; }
        public DateTime? Date { get; set; }
        public string? Docode { get; set; }
        public string? Specode { get; set; }
        public int? Paymentref { get; set; }
        public int? Projectref { get; set; }
        public string? Cyphcode { get; set; }
        public int? Clientref { get; set; }
        public short? Sourceindex { get; set; }
        /// <summary>
        /// Grosstotal, Disttotal, Totalvat, Nettotal and Trnet are doubles stored as given, so
        /// Nettotal is not recomputed when the others change. Sums of them may carry rounding
        /// error, such as 0.1 + 0.2 = 0.30000000000000004.
        /// </summary>
        public double? Grosstotal { get; set; }
        public double? Disttotal { get; set; }
        public double? Totalvat { get; set; }
        public double? Nettotal { get; set; }
        public double? Trnet { get; set; }
        /// <summary>
        /// Trcurr is double? here, while ValvonixStfiche declares Trcurr as short?. Copying between
        /// the two needs an explicit cast that drops any fraction, so 2.7 becomes 2.
        /// </summary>
        public double? Trcurr { get; set; }
        public int? Currency { get; set; }
        public string? Genexp1 { get; set; }
        public string? Genexp2 { get; set; }
        public string? Genexp3 { get; set; }
        public string? Genexp4 { get; set; }
        public string? Genexp5 { get; set; }
        public short? Department { get; set; }
        public short? Factorynr { get; set; }
        public short? Status { get; set; }
        public string? Guid { get; set; }
        public int? Salesmanref { get; set; }
        public int? Crmstatus { get; set; }
        /// <summary>
        /// Revision, Revisionref, Revisioncode and Revisiontext are independent values; nothing
        /// here ties Revisionref to another record's Logicalref.
        /// </summary>
        public int? Revision { get; set; }
        public int? Revisionref { get; set; }
        public string? Revisioncode { get; set; }
        public string? Revisiontext { get; set; }
        public int? Senderp { get; set; }
        public int? Archive { get; set; }
    }
}
