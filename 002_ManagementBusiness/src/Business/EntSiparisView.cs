/*
 * Declares the empty EntSiparisViewDv type and ToplamBilgileriDv, an internal holder of six double
 * totals that each start at zero.
 */
namespace ManagementBusiness.Business
{
    public  class EntSiparisViewDv
    { 
    }

   internal class ToplamBilgileriDv
   {
        public double KdvToplam { get; set; } =0;
        public double IskontoToplam { get; set; } = 0;
        public double IndirimliToplam { get; set; } = 0;
        public double NetToplam { get; set; } = 0;
        public double ToplamSatir { get; set; } = 0;
        public double ToplamMiktar { get; set; } = 0;
    }
}
