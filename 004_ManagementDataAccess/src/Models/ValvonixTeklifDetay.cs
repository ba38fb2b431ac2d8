/*
 * Plain line-level record of public auto-properties with no behaviour; Logicalref and Maliyet are
 * its only non-nullable members.
 */
namespace ManagementDataAccess.Models
{
    public class ValvonixTeklifDetay
    {
        public string? Ficheno { get; set; }
        public string? Code { get; set; }
        public string? Definition { get; set; }
        public string? ItmCode { get; set; }
        public string? ItmName { get; set; }
        public string? ItmSpecode { get; set; }
        public string? ItmGrpcode { get; set; }
        public string? Unitname { get; set; }
        /// <summary>
        /// Maliyet is a non-nullable double, so an unset value reads as 0.0 and cannot be told
        /// apart from a real zero cost, unlike the nullable money values below.
        /// </summary>
        public double Maliyet { get; set; }
        public int Logicalref { get; set; }
        public int? Ficheref { get; set; }
        public int? Stockref { get; set; }
        public short? Linetype { get; set; }
        public short? Trcode { get; set; }
        public DateTime? Date { get; set; }
        public short? Sourceindex { get; set; }
        public short? Factorynr { get; set; }
        public short? Iocode { get; set; }
        public short? Stfichelnno { get; set; }
        public int? Clientref { get; set; }
        public string? Specode { get; set; }
        public double? Amount { get; set; }
        public double? Price { get; set; }
        /// <summary>
        /// Currency is double? here, unlike the int? Currency on ValvonixTeklif, so assigning from
        /// one to the other needs an explicit cast.
        /// </summary>
        public double? Currency { get; set; }
        public double? Trrate { get; set; }
        public double? Pricenet { get; set; }
        /// <summary>
        /// Disc1 to Disc3, Discount, DiscountTotal, Total, Linenet, Vatamnt and Vatmatrah are all
        /// stored as given. The class applies no discount or VAT arithmetic, so changing Price or
        /// Amount leaves them stale.
        /// </summary>
        public double? Disc1 { get; set; }
        public double? Disc2 { get; set; }
        public double? Disc3 { get; set; }
        public double? Discount { get; set; }
        public double? Total { get; set; }
        public double? DiscountTotal { get; set; }
        public double? Linenet { get; set; }
        public double? Vat { get; set; }
        public short? Vatinc { get; set; }
        public double? Vatamnt { get; set; }
        public double? Vatmatrah { get; set; }
        public string? Lineexp { get; set; }
        public int? Uomref { get; set; }
        public int? Usref { get; set; }
        public double? Uinfo1 { get; set; }
        public double? Uinfo2 { get; set; }
        public int? Salesmanref { get; set; }
        public string? Guid { get; set; }
        public double? Outcost { get; set; }
        public string? Salesman { get; set; }
        public string? Whousename { get; set; }
    }
}
