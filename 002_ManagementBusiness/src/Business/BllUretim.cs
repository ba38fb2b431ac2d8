/*
 * Records a production run as two stock slips and prices it later. UretimOlustur saves a type-13
 * slip holding one line for the produced item, then calls SarfFisiOlustur. That method saves a
 * type-12 slip under the same fiche number, with one line for each sub-item that
 * BllAlternatifUrunler lists for the product. Both slips carry that number as Docode.
 * UretimMaliyetlendirme later groups type 11 and 12 slips by Docode and writes their summed net
 * total into the matching type-13 slip and its first line.
 */
using ManagementBusiness.Business;
using ManagementBusiness.Business.Views;
using ManagementDataAccess.Entities;
using ManagementDataAccess.Models;

namespace ManagementBusiness.Business;

public class BllUretim
{
    public object UretimOlustur(EntUretim uretilecek)
    {
        short fisTipi = 13;

        var altUrunler = (new BllAlternatifUrunler())
            .GetAll(a => a.Mainitemref == uretilecek.UrunId)
            .ToList();

        var irsaliyeDetay = new EntOrdficheWithDetails();
        // Guid.ToString() yields 36 characters, so the number is always cut to its first 16 (eight
        // hex digits, a dash and seven more). Docode copies it so the costing run can pair both
        // slips.
        irsaliyeDetay.FisBaslik.Ficheno = Guid.NewGuid().ToString();
        if (irsaliyeDetay.FisBaslik.Ficheno.Length > 16)
        {
            irsaliyeDetay.FisBaslik.Ficheno = irsaliyeDetay.FisBaslik.Ficheno.Substring(0, 16);
        }
        irsaliyeDetay.FisBaslik.Docode = irsaliyeDetay.FisBaslik.Ficheno;
        irsaliyeDetay.FisBaslik.Clientref = 0;
        irsaliyeDetay.FisBaslik.Reportrate = 0;
        irsaliyeDetay.FisBaslik.Reportnet = 0;
        irsaliyeDetay.FisBaslik.Billed = 0; // faturalanmamış 
        irsaliyeDetay.FisBaslik.Status = 0; // Onaylı ibaresi 
        irsaliyeDetay.FisBaslik.Cancelled = 0;// İptalleme ibaresi 
        irsaliyeDetay.FisBaslik.Affectrisk = 0;// Riske eklensin ibaresi 
        irsaliyeDetay.FisBaslik.Sourceindex = uretilecek.DepoNr; // Depo Nr
        irsaliyeDetay.FisBaslik.Trcode = fisTipi; // FIŞ TİPİ İÇ FİŞ

        var siparisDetay = new LsSiparisDetay();
        // When no item, or no unit line with Linenr 1, is found, empty entities are used, so the
        // line is still written with their default references.
        var stok = new BllStok().GetSingle(a => a.Logicalref == uretilecek.UrunId) ?? new LgItem();
        var satirBirim = new BllSatirBirim().GetSingle(a => a.Itemref == stok.Logicalref && a.Linenr == 1) ?? new LgItmunitum();

        // A zero or negative quantity becomes 1. For example, Miktar -3 gives one produced unit
        // and sub-item amounts scaled by 1.
        var miktar = uretilecek.Miktar;
        if (miktar <= 0)
        {
            miktar = 1;
            uretilecek.Miktar = miktar; // sarf fişi de girilen üretim miktarıyla hesaplanır
        }

        siparisDetay.Trcode = fisTipi;
        siparisDetay.Amount = miktar;
        siparisDetay.Stockref = stok.Logicalref;
        siparisDetay.Uomref = satirBirim.Unitlineref;
        siparisDetay.Vat = 0;
        siparisDetay.Linenet = 0;
        siparisDetay.Price = 0;
        siparisDetay.Trcurr = 0;
        siparisDetay.Trrate = 0;
        siparisDetay.Date = DateTime.Now;
        siparisDetay.Linetype = 0;
        siparisDetay.Uinfo1 = satirBirim.Convfact1;
        siparisDetay.Uinfo2 = satirBirim.Convfact2;
        siparisDetay.Sourceindex = uretilecek.DepoNr;


        irsaliyeDetay.FisDetaylar.Add(siparisDetay);
        new BllStfiche().IrsaliyeKaydet(irsaliyeDetay);

        SarfFisiOlustur(uretilecek, irsaliyeDetay.FisBaslik.Ficheno);

        return uretilecek;
    }
    /// <summary>
    /// Takes the fiche number from UretimOlustur, so both slips share Ficheno and Docode.
    /// uretilecek.Miktar scales every line amount.
    /// </summary>
    public object SarfFisiOlustur(EntUretim uretilecek, string fisNo)
    {
        short fisTipi = 12;
        List<LgItemSubs> altUrunler = (new BllAlternatifUrunler())
         .GetAll(a => a.Mainitemref == uretilecek.UrunId)
         .ToList();


        var irsaliyeDetay = new EntOrdficheWithDetails();
        irsaliyeDetay.FisBaslik.Ficheno = fisNo;
        irsaliyeDetay.FisBaslik.Docode = fisNo;
        irsaliyeDetay.FisBaslik.Clientref = 0;
        irsaliyeDetay.FisBaslik.Reportrate = 0;
        irsaliyeDetay.FisBaslik.Reportnet = 0;
        irsaliyeDetay.FisBaslik.Billed = 0; // faturalanmamış 
        irsaliyeDetay.FisBaslik.Status = 0; // Onaylı ibaresi 
        irsaliyeDetay.FisBaslik.Cancelled = 0;// İptalleme ibaresi 
        irsaliyeDetay.FisBaslik.Affectrisk = 0;// Riske eklensin ibaresi 
        irsaliyeDetay.FisBaslik.Sourceindex = uretilecek.DepoNr; // Depo Nr
        irsaliyeDetay.FisBaslik.Trcode = fisTipi; // FIŞ TİPİ İÇ FİŞ

        // One line per sub-item. With no sub-items, the slip is still saved, with no lines.
        foreach (var altUrun in altUrunler)
        {
            var siparisDetay = new LsSiparisDetay();
            var stok = new BllStok().GetSingle(a => a.Logicalref == altUrun.Subitemref) ?? new LgItem();
            var satirBirim = new BllSatirBirim().GetSingle(a => a.Itemref == stok.Logicalref && a.Linenr == 1) ?? new LgItmunitum();

            // When no cost row exists for the sub-item, avarage is null, and costed Price and
            // Linenet fall back to 0.
            var avarage = new Business.Views.BllValvonixCostDetail().GetSingle(b => b.Logicalref == altUrun.Subitemref);
            if (avarage != null)
            {
                altUrun.Subitemref = avarage.Logicalref;
            }

            // The amount per produced unit is Convfact2, with null, zero or negative treated as 1.
            // For example, Convfact2 2.5 and Miktar 4 give 10.
            var miktar = altUrun.Convfact2.GetValueOrDefault();
            if (miktar <= 0)
            {
                miktar = 1;
            }
            miktar = miktar * uretilecek.Miktar;

            siparisDetay.Trcode = fisTipi;
            siparisDetay.Amount = miktar;
            siparisDetay.Stockref = stok.Logicalref;
            siparisDetay.Uomref = satirBirim.Unitlineref;
            siparisDetay.Vat = 0;

            // Costs are copied only when MaliyetAtanacak is 1. Price is Fiyat unscaled, while
            // Linenet is Tutar times the production quantity, e.g. Tutar 3 and Miktar 4 give 12.
            if (uretilecek.MaliyetAtanacak == 1)
            {
                siparisDetay.Price = (double?)avarage?.Fiyat ?? 0;
                siparisDetay.Linenet = ((double?)avarage?.Tutar ?? 0) * uretilecek.Miktar;
            }
            else
            {
                siparisDetay.Price = 0;
                siparisDetay.Linenet = 0;
            }

            siparisDetay.Trcurr = 0;
            siparisDetay.Trrate = 0;
            siparisDetay.Date = DateTime.Now;
            siparisDetay.Linetype = 0;
            siparisDetay.Uinfo1 = satirBirim.Convfact1;
            siparisDetay.Uinfo2 = satirBirim.Convfact2;
            siparisDetay.Sourceindex = uretilecek.DepoNr;

            irsaliyeDetay.FisDetaylar.Add(siparisDetay);
        }

        new BllStfiche().IrsaliyeKaydet(irsaliyeDetay);

        return uretilecek;
    }

    public object UretimMaliyetlendirme(DateTime tarih1, DateTime tarih2)
    {
        // Reparsing the short date string drops the time of day. The end is then pushed to
        // 23:59:59, so an end of 14:30 covers the whole of that day.
        tarih1 = DateTime.Parse(tarih1.ToShortDateString());
        tarih2 = DateTime.Parse(tarih2.ToShortDateString());
        tarih2 = tarih2.AddHours(23);
        tarih2 = tarih2.AddMinutes(59);
        tarih2 = tarih2.AddSeconds(59);

        // Slips are loaded with ToList before grouping, so grouping and summing run in memory. A
        // null Nettotal counts as 0 in TOPLAM_FIYAT.
        var gruplanmisStokFisleri = new BllStfiche()
            .GetAll(a => tarih1 <= a.Date && tarih2 >= a.Date && (a.Trcode == 11 || a.Trcode == 12))
            .ToList()
            .GroupBy(c => new { c.Docode })
            .Select(gcs => new UretimMaliyetGrup()
            {
                DOCODE = gcs.Key.Docode,
                TOPLAM_FIYAT = gcs.Sum(b => b.Nettotal.GetValueOrDefault()),
                STOK_FISLERI = gcs.ToList()
            })
            .ToList();

        foreach (var item in gruplanmisStokFisleri)
        {
            // Groups with no type-13 slip, or whose slip has no line, are skipped. Only the first
            // such slip and its first line are written.
            var uretimdenGirisFisi = (new BllStfiche().GetAll(a => a.Docode == item.DOCODE && a.Trcode == 13).FirstOrDefault());
            if (uretimdenGirisFisi != null)
            {
                var stokHareketi = (new BllStline().GetAll(a => a.Stficheref == uretimdenGirisFisi.Logicalref).FirstOrDefault());
                if (stokHareketi != null)
                {
                    uretimdenGirisFisi.Nettotal = item.TOPLAM_FIYAT;
                    stokHareketi.Vat = 0;
                    // Unit price is the group total over the line amount, e.g. 120 over 10 gives
                    // 12. Linenet receives the whole total.
                    stokHareketi.Price = item.TOPLAM_FIYAT / stokHareketi.Amount;
                    stokHareketi.Linenet = item.TOPLAM_FIYAT;
                    new BllStline().Update(stokHareketi);
                    new BllStfiche().Update(uretimdenGirisFisi);
                }
            }
        }

        return "Maliyetlendirme işlemi tamamlandı!";
    }
}

public class UretimMaliyetGrup
{
    public required string DOCODE { get; set; }
    public required double TOPLAM_FIYAT { get; set; }
    public required List<LgStfiche> STOK_FISLERI { get; set; }
}

/// <summary>
/// Input for one production run. MaliyetAtanacak 1 makes SarfFisiOlustur copy costs, and any other
/// value writes zero prices.
/// </summary>
public class EntUretim
{
    public int UrunId { get; set; }
    public double Miktar { get; set; }
    public short DepoNr { get; set; }
    public int MaliyetAtanacak { get; set; }
}
