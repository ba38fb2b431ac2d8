using ManagementBusiness.Repository;
using ManagementDataAccess.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ManagementBusiness.Business
{
    public class BllBarkod : Repository<LgUnitbarcode>
    {
        /// <summary>
        /// Logicalref above zero updates with modified stamps; otherwise inserts with created
        /// stamps and defaults.
        /// </summary>
        public LgUnitbarcode BarkodOlustur(LgUnitbarcode barkod)
        {
            // One clock reading feeds the date, hour, minute and second fields so they describe
            // the same instant.
            DateTime t = DateTime.Now;
            if (barkod.Logicalref > 0)
            {
                barkod.CapiblockModifieddate = t; // güncelleme tarihi
                barkod.CapiblockModifiedhour = (short)t.Hour; // güncelleme saati
                barkod.CapiblockModifiedmin = (short)t.Minute; // güncelleme dakikası
                barkod.CapiblockModifiedsec = (short)t.Second; // güncelleme saniyesi
                using var context = new LogoContext();
                context.LgUnitbarcode.Update(barkod);
                context.SaveChanges();
                return barkod;
            }
            else
            {
                // The lookup runs before Itemref and Unitlineref get defaults, so null counts as 0
                // here too.
                var birimBarkodlar = FindByItemrefAndUnitlineref(barkod.Itemref ?? 0, barkod.Unitlineref ?? 0) ?? new List<LgUnitbarcode>();
                // Next line number within the item and unit pair: existing 1, 2 and 5 give 6; none
                // gives 1; null Linenr values are skipped.
                int lineNr = !birimBarkodlar.Any() ? 1 : (birimBarkodlar.Max(x => (int?)x.Linenr) ?? 0) + 1;
                barkod.Linenr = (short?)lineNr;
                barkod.CapiblockCreatedby ??= 0; // oluşturulan
                barkod.CapiblockCreadeddate = t;
                barkod.CapiblockCreatedhour = (short)t.Hour;
                barkod.CapiblockCreatedmin = (short)t.Minute;
                barkod.CapiblockCreatedsec = (short)t.Second;
                barkod.Globalid ??= ""; // guid 
                barkod.Wbarcodeshift ??= 0; // hata değeri shift kodu (+-32767)
                barkod.Typ ??= 0; // Ean, isbn vs  (18)
                barkod.Orglogicref ??= 0; // iliskili varsa kaynak referansı (bu geideceği yer malzeme kaydı,faturalar,irsaliyeler ancak transfer dan gelen yoksa 0 lanmalı)
                barkod.Recstatus ??= 1; // kaydın statüsü 
                barkod.Siteid ??= 0; // multicompany oluştugunda firmanın siteid'i 
                barkod.Barcode ??= ""; // barkod alanı
                barkod.Unitlineref ??= 0; // ilgili birim ref'i igili birimi bulmak için
                barkod.Variantref ??= 0;
                barkod.Itemref ??= 0; // ilgili stok ref'i igili stoğu bulmak için
                barkod.Itmunitaref ??= 0;
                using (var context = new LogoContext())
                {
                    context.LgUnitbarcode.Add(barkod);
                    context.SaveChanges();
                }
                return barkod;
            }
        }

        /// <summary>
        /// Returns every barcode row for the item and unit pair; an empty list when none.
        /// </summary>
        public List<LgUnitbarcode> FindByItemrefAndUnitlineref(int itemref, int unitlineref)
        {
            using (var context = new LogoContext())
            {
                return context.LgUnitbarcode.Where(x => x.Itemref == itemref && x.Unitlineref == unitlineref).ToList();
            }
        }
    }
}
