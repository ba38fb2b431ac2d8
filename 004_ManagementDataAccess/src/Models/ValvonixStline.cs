/*
 * Plain record of one line, held as public auto-properties with no logic; every value except
 * Logicalref is nullable.
 */
namespace ManagementDataAccess.Models
{
    public class ValvonixStline
    {
        public int Logicalref { get; set; }
        public DateTime? Date { get; set; }
        public string? Ficheno { get; set; }
        public string? Invno { get; set; }
        public int? Stficheref { get; set; }
        public int? Invoiceref { get; set; }
        public int? Clientref { get; set; }
        public short? Linetype { get; set; }
        public string? Code { get; set; }
        public string? Definition { get; set; }
        public int? Stockref { get; set; }
        public string? ItmCode { get; set; }
        public string? ItmName { get; set; }
        public string? ItmSpecode { get; set; }
        public string? ItmGrpcode { get; set; }
        /// <summary>
        /// Amount, Price and the cost, line and profit figures are independent nullable doubles.
        /// The class does not multiply Amount by Price or derive KarTutari or KarOrani, so each
        /// holds whatever was assigned.
        /// </summary>
        public double? Amount { get; set; }
        public int? Uomref { get; set; }
        public string? Unitname { get; set; }
        public double? Price { get; set; }
        public double? Maliyet { get; set; }
        public double? MaliyetTutar { get; set; }
        public double? MaliyetDoviz { get; set; }
        public double? SatirTutar { get; set; }
        public double? Vat { get; set; }
        public double? KarTutari { get; set; }
        public double? KarOrani { get; set; }
        public double? Total { get; set; }
        /// <summary>
        /// Doscount is a decimal? while the money values around it are double?. C# has no implicit
        /// conversion between decimal and double, so mixing it with them in arithmetic needs an
        /// explicit cast such as (double)Doscount.
        /// </summary>
        public decimal? Doscount { get; set; }
        public short? Trcode { get; set; }
        public string? Shipadr { get; set; }
        public string? Lineexp { get; set; }
        public int? Projectref { get; set; }
        public string? Salesman { get; set; }
        public int? SalesmanRef { get; set; }
        public short? Sourceindex { get; set; }
        public string? Whousename { get; set; }
        public string? Mark { get; set; }
        public string? IndirimJson { get; set; }
    }
}
