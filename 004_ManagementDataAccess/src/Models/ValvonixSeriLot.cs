/*
 * Flat record with no logic. Giren, Cikan and Kalan are independent nullable doubles, and nothing
 * here derives Kalan from the other two, so they agree only if whoever fills them keeps them in
 * step.
 */
namespace ManagementDataAccess.Models
{
    public class ValvonixSeriLot
    {
        public int Logicalref { get; set; }
        public int? Itemref { get; set; }
        public short? Sltype { get; set; }
        public string? UrunKodu { get; set; }
        public string? UrunAdi { get; set; }
        public string? Code { get; set; }
        public string? Name { get; set; }
        public double? Giren { get; set; }
        public double? Cikan { get; set; }
        public double? Kalan { get; set; }
        public DateTime? Skt { get; set; }
    }
}
