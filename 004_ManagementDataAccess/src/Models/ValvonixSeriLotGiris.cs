/*
 * Carries one record as public auto-properties with no behaviour, mixing short?, int?, double? and
 * string? values. Only Logicalref is non-nullable, and it defaults to 0.
 */
namespace ManagementDataAccess.Models
{
    public class ValvonixSeriLotGiris
    {
        public int Logicalref { get; set; }
        /// <summary>
        /// The amount values (Amount, Inslamount, Mainamount, Remamount, Remlnunitamnt) are
        /// doubles, so sums can pick up binary rounding error: 0.1 + 0.2 gives 0.30000000000000004.
        /// Compare them with a tolerance rather than ==.
        /// </summary>
        public double? Amount { get; set; }
        public DateTime? Date { get; set; }
        public DateTime? Expdate { get; set; }
        public short? Fichetype { get; set; }
        public short? Iocode { get; set; }
        public double? Inslamount { get; set; }
        public int? Insltransref { get; set; }
        public int? Itemref { get; set; }
        public string? Lineexp { get; set; }
        public short? Linenr { get; set; }
        public double? Mainamount { get; set; }
        public int? Mainsllnref { get; set; }
        public double? Remamount { get; set; }
        public double? Remlnunitamnt { get; set; }
        public int? Slref { get; set; }
        public short? Sltype { get; set; }
        public short? Sourcetype { get; set; }
        public int? Sourcewsref { get; set; }
        public short? Status { get; set; }
        public int? Stficheref { get; set; }
        public int? Sttransref { get; set; }
        /// <summary>
        /// Uinfo1 to Uinfo8 are eight separate nullable doubles with no array or indexer behind
        /// them, so code that loops over them must name each property.
        /// </summary>
        public double? Uinfo1 { get; set; }
        public double? Uinfo2 { get; set; }
        public double? Uinfo3 { get; set; }
        public double? Uinfo4 { get; set; }
        public double? Uinfo5 { get; set; }
        public double? Uinfo6 { get; set; }
        public double? Uinfo7 { get; set; }
        public double? Uinfo8 { get; set; }
        public int? Uomref { get; set; }
        public int? Variantref { get; set; }
        public int? Wfstatus { get; set; }
        public short? Invenno { get; set; }
        public string? StockName { get; set; }
        public string? Code { get; set; }
        public string? Grouplotno { get; set; }
        public string? Name { get; set; }
        /// <summary>
        /// CikanMiktar and KalanMiktar are stored as given; the class does not derive them from
        /// Amount or Remamount.
        /// </summary>
        public double? CikanMiktar { get; set; }
        public double? KalanMiktar { get; set; }
    }
}
