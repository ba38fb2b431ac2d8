/*
 * Turns counted quantities into stock correction documents. HizliSayimEkle builds two documents
 * with the same header settings and compares each counted quantity with the summed on-hand stock
 * for its product and warehouse. The absolute difference goes as a line into one of the two
 * documents, chosen by the sign of the difference. Each document that received lines is saved
 * through BllStfiche, and the input list is returned as given.
 */
using ManagementDataAccess.Entities;
using ManagementDataAccess.Models;
using ManagementBusiness.Repository;
using ManagementBusiness.Business.Views;
using Newtonsoft.Json;

namespace ManagementBusiness.Business
{
    public class BllSayim : Repository<DvSayimOnay>
    {

        public object HizliSayimEkle(List<EntSayim> sayimlar)
        {
            EntOrdficheWithDetails fisCikis = new();
            EntOrdficheWithDetails fisGiris = new();
            fisCikis.FisBaslik.Clientref = 0;
            fisCikis.FisBaslik.Reportrate = 0.0;
            fisCikis.FisBaslik.Reportnet = 0.0;
            fisCikis.FisBaslik.Billed = 0;
            fisCikis.FisBaslik.Status = 0;
            fisCikis.FisBaslik.Cancelled = 0;
            fisCikis.FisBaslik.Affectrisk = 0;
            fisCikis.FisBaslik.Grpcode = (short)GrupKodu.SarfMalzemeFisi;
            fisCikis.FisBaslik.Specode = "";
            if (fisCikis.FisBaslik.Specode.Length > 10)
            {
                fisCikis.FisBaslik.Specode = fisCikis.FisBaslik.Specode.Substring(0, 10);
            }
            // Both headers use the warehouse of the first count; an empty list falls back to the
            // default DepoNr of a new EntSayim.
            fisCikis.FisBaslik.Sourceindex = sayimlar.FirstOrDefault()?.DepoNr ?? new EntSayim().DepoNr;
            // The JSON round trip gives fisGiris its own copy of the finished header, so the
            // different Trcode set next does not touch fisCikis.
            string? jsonString = JsonConvert.SerializeObject(fisCikis);
            fisGiris = JsonConvert.DeserializeObject<EntOrdficheWithDetails>(jsonString) ?? new();

            fisCikis.FisBaslik.Trcode = (short)IrsaliyeTuru.SarfMalzemeCikisFisi;
            fisGiris.FisBaslik.Trcode = (short)IrsaliyeTuru.SarfMalzemeGirisFisi;

            foreach (var sayim in sayimlar)
            {
                LsSiparisDetay detay = new();
                LgItem stok = new BllStok().GetSingle(a => a.Logicalref == sayim.UrunId) ?? new LgItem();
                LgItmunitum satirBirim = new BllSatirBirim().GetSingle(a => a.Logicalref == sayim.SatirBirimId) ?? new LgItmunitum();
                // Sums Onhand over every stock total row for this product and warehouse, counting
                // null as 0; with no rows the system quantity is 0.
                double sistemMiktar = new BllVwStokToplamlar().GetAll(a => a.Stockref == sayim.UrunId && a.Invenno == sayim.DepoNr).Select(a => a.Onhand ?? 0.0).Sum();
                double fark = sayim.Miktar - sistemMiktar;
                if (fark == 0) continue; // fark yoksa fişe satır yazılmaz
                // Example: counted 12 against 10 on hand gives fark 2 and an exit document line of
                // 2; counted 7 against 10 gives -3, an entry document line, and the amount becomes
                // 3.
                int trCode = fark > 0 ? (int)IrsaliyeTuru.SarfMalzemeCikisFisi : (int)IrsaliyeTuru.SarfMalzemeGirisFisi;
                if (fark < 0) fark *= -1;

                detay.Trcode = trCode;
                detay.Amount = fark;
                detay.Stockref = stok.Logicalref;
                detay.Uomref = satirBirim.Unitlineref;
                detay.Vat = 0.0;
                detay.Linenet = 0.0;
                detay.Price = 0.0;
                detay.Trcurr = 0;
                detay.Trrate = 0.0;
                detay.Date = DateTime.Now;
                detay.Linetype = 0;
                detay.Uinfo1 = satirBirim.Convfact1;
                detay.Uinfo2 = satirBirim.Convfact2;

                if (trCode == (int)IrsaliyeTuru.SarfMalzemeCikisFisi)
                    fisCikis.FisDetaylar.Add(detay);
                else
                    fisGiris.FisDetaylar.Add(detay);
            }

            // Only documents that received at least one line are saved, so a count that matches
            // stock everywhere writes nothing.
            if (fisCikis.FisDetaylar.Count() > 0)
                new BllStfiche().IrsaliyeKaydet(fisCikis);
            if (fisGiris.FisDetaylar.Count() > 0)
                new BllStfiche().IrsaliyeKaydet(fisGiris);

            return sayimlar;
        }

    }
}
