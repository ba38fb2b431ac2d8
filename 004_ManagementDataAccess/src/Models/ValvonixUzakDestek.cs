/*
 * Flat record keyed by an int Id with no behaviour. Logicalref here is a nullable int, so it may
 * be absent.
 */
namespace ManagementDataAccess.Models
{
    public class ValvonixUzakDestek
    {
        public int Id { get; set; }
        public string? BaglantiId { get; set; }
        public string? MusteriKodu { get; set; }
        public int? Logicalref { get; set; }
        public string? MusteriAdi { get; set; }
        public DateTime? Tarih { get; set; }
        /// <summary>
        /// Sure is a TimeOnly?, which holds a time of day from 00:00 to just under 24:00.
        /// TimeOnly.Add wraps past midnight, so adding 2 hours to 23:00 yields 01:00, not 25 hours.
        /// </summary>
        public TimeOnly? Sure { get; set; }
        public string? DestekVerilenUrun { get; set; }
        public int? Tip { get; set; }
        public string? Aciklama { get; set; }
        public string? BaglantiAciklamasi1 { get; set; }
        public string? BaglananPersonel { get; set; }
        /// <summary>
        /// The IP and id values are plain strings with no format check.
        /// </summary>
        public string? IpAdresi { get; set; }
        public string? LocalIpAdresi { get; set; }
        public string? KullaniciId { get; set; }
        public string? AlpemixId { get; set; }
        public string? BaglantiAciklamasi { get; set; }
        public string? KullaniciIp { get; set; }
        public string? KullaniciLocalIp { get; set; }
        public string? KullaniciUniq { get; set; }
        public string? KullaniciAlpemixId { get; set; }
        public int? Urun { get; set; }
        public string? TalepDetayi { get; set; }
        public string? TalepSonuc { get; set; }
        public int? MusteriIlgilisi { get; set; }
        public int? Durum { get; set; }
    }
}
