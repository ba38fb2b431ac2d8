/*
 * Reads and writes LgPrclist price records. TopluFiyatGuncelle turns each incoming product price
 * into a price record and hands it to FiyatEkleGuncelle. FiyatEkleGuncelle opens its own
 * LogoContext, either inserts the record with defaults filled in or merges it onto the stored row,
 * and then saves. GetCode supplies a random code for inserted records that lack one.
 */
using ManagementBusiness.Repository;
using ManagementDataAccess.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ManagementBusiness.Business
{
    public class BllFiyat : Repository<LgPrclist>
    {
        /// <summary>
        /// A filter of zero or below, or a null fiyatId, is ignored, and only rows with Active
        /// equal to 0 are returned. Listele(5, 0) gives every active price of product 5.
        /// </summary>
        public  List<LgPrclist> Listele(int urunID, short fiyatTipi, int? fiyatId = -1)
        {
            return GetAll(a =>
                (urunID > 0 ? (a.Cardref == urunID) : true) &&
                (fiyatTipi > 0 ? (a.Ptype == fiyatTipi) : true) &&
            (fiyatId > 0 ? (a.Logicalref == fiyatId) : true) && (a.Active == 0)
            ).ToList();
        }
        //urun fiyatlarını günceller, istekten yeni fiyatlı ürün liste gelir onu alıp gerekli düzenlemeleri yapıp geri döner.
        public List<EntFiyatliUrun> TopluFiyatGuncelle(List<EntFiyatliUrun> fiyatliUrunListesi)
        {
           
            foreach (var fiyatliUrun in fiyatliUrunListesi)
            {
                // Picks the first active price of the product whose Begdate to Enddate range
                // contains the current time. When none exists, a new record with Logicalref 0 is
                // built, so FiyatEkleGuncelle inserts it.
                var guncellencekFiyat =GetAll(a=> a.Active == 0 && a.Cardref == fiyatliUrun.UrunId && a.Begdate <= DateTime.Now && a.Enddate >= DateTime.Now).FirstOrDefault() ?? new LgPrclist();
                    guncellencekFiyat.Cardref = fiyatliUrun.UrunId;
                    guncellencekFiyat.Price = fiyatliUrun.UrunFiyat;
                    FiyatEkleGuncelle(guncellencekFiyat);                
            }
            return fiyatliUrunListesi;
        }
        public LgPrclist FiyatEkleGuncelle(LgPrclist price)
        {
            DateTime now = DateTime.Now;
            using (var context = new LogoContext())
            {
                // A Logicalref of zero or below means insert. Only null fields get the fixed
                // defaults; Begdate becomes today at midnight and Enddate today plus one year.
                if (price.Logicalref <= 0)
                {
                    price.Active = price.Active ?? 0;
                    price.Begdate = price.Begdate ?? DateTime.Parse(DateTime.Now.ToShortDateString());
                    price.Enddate = price.Enddate ?? DateTime.Today.AddYears(1);
                    price.Cardref = price.Cardref ?? 0;
                    price.Clcyphcode = price.Clcyphcode ?? "";
                    price.Clientcode = price.Clientcode ?? "";
                    price.Clspecode = price.Clspecode ?? "";
                    price.Clspecode2 = price.Clspecode2 ?? "";
                    price.Clspecode3 = price.Clspecode3 ?? "";
                    price.Clspecode4 = price.Clspecode4 ?? "";
                    price.Clspecode5 = price.Clspecode5 ?? "";
                    price.Payplanref = price.Payplanref ?? 0;
                    price.Mtrltype = price.Mtrltype ?? 0;
                    price.Leadtime = price.Leadtime ?? 0;
                    price.Condition = price.Condition ?? "";
                    price.Shiptyp = price.Shiptyp ?? "";
                    price.Specialized = price.Specialized ?? 0;
                    price.CapiblockCreatedby = price.CapiblockCreatedby ?? 1;
                    price.Siteid = price.Siteid ?? 0;
                    price.Recstatus = price.Recstatus ?? 1;
                    price.Unitconvert = price.Unitconvert ?? 0;
                    price.Extaccessflags = price.Extaccessflags ?? 0;
                    price.Currency = price.Currency ?? 160;
                    price.Priority = price.Priority ?? 0;
                    price.Code = price.Code ?? GetCode();
                    // The creation date and its separate hour, minute and second fields all come
                    // from the single now value, so they agree.
                    price.CapiblockCreadeddate = now;
                    price.CapiblockCreatedhour = (short)now.Hour;
                    price.CapiblockCreatedmin = (short)now.Minute;
                    price.CapiblockCreatedsec = (short)now.Second;
                    context.LgPrclist.Add(price);
                }
                else
                {
                    var existing = context.LgPrclist
                        .FirstOrDefault(p => p.Logicalref == price.Logicalref);

                    if (existing != null)
                    {
                        // Copies each property of price that is non-null and differs from the
                        // stored value, so nulls leave stored values intact. When no row has this
                        // Logicalref, nothing is changed and SaveChanges writes nothing.
                        var props = typeof(LgPrclist).GetProperties();
                        for (int i = 0; i < props.Length; i++)
                        {
                            PropertyInfo prop = props[i];
                            var newVal = prop.GetValue(price);
                            if (newVal != null && !Object.Equals(prop.GetValue(existing), newVal))
                            {
                                prop.SetValue(existing, newVal);
                            }
                        }

                        existing.CapiblockModifieddate = now;
                        existing.CapiblockModifiedhour = (short)now.Hour;
                        existing.CapiblockModifiedmin = (short)now.Minute;
                        existing.CapiblockModifiedsec = (short)now.Second;

                        context.LgPrclist.Update(existing);
                    }
                }

                context.SaveChanges();
            }
            // Returns the passed object; after an update this is not the tracked row, and it lacks
            // any stored values that were not supplied.
            return price;
        }
        public string GetCode()
        {
            var random = new Random();
            // Ten characters, each drawn from the 26 uppercase letters and 10 digits by a Random
            // created on every call.
            return new string(Enumerable.Repeat("ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789", 10).Select(s => s[random.Next(s.Length)]).ToArray());
        }


    }
    /// <summary>
    /// Incoming product price for TopluFiyatGuncelle, where only UrunId and UrunFiyat are read.
    /// </summary>
    public class EntFiyatliUrun
    {
        public int UrunId { get; set; }
        public string UrunAdi { get; set; }
        public double UrunFiyat { get; set; }
    }
}
