/*
 * Runs the same item search as the general item list, but over per-warehouse rows. Listele applies
 * the shared text and code filters plus a required warehouse match and a 250-row cap.
 * depoMiktarListele lists rows by stock id or name with no warehouse filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ManagementBusiness.Repository;
using ManagementDataAccess.Models;
namespace ManagementBusiness.Business.Views
{
    public class BllDvItemsWarehouse : Repository<DvItemsWarehouse>
    {
        /// <summary>
        /// depoId is always applied, since unlike the other numeric filters it has no off value, so
        /// only rows of that warehouse come back. The string, sadeceAnabirim and aktiflik filters
        /// follow the same skip rules as the item list.
        /// </summary>
        public List<DvItemsWarehouse> Listele(string aranan, int depoId, string yetkiKodu, string ozelKodu, string ozelKodu2, string ozelKodu3, string ozelKodu4, string ozelKodu5, string grupKodu, short firmaTuru, bool tumunuGetir = false,bool sadeceAnabirim = false, short aktiflik = -1)
        {
            
     aranan = aranan?.ToLower();
            var liste = GetAll(a =>
            (string.IsNullOrEmpty(aranan) || (a.StokAdi ?? "").ToLower().Contains(aranan) ||
            (a.StokKodu ?? "").ToLower().Contains(aranan) || (a.Barcode ?? "").ToLower().Contains(aranan)) 
            && (string.IsNullOrEmpty(yetkiKodu) || a.YetkiKodu == yetkiKodu)
            && (string.IsNullOrEmpty(ozelKodu) || a.OzelKodu1 == ozelKodu)
            && (string.IsNullOrEmpty(ozelKodu2) || a.OzelKodu2 == ozelKodu2)
            && (string.IsNullOrEmpty(ozelKodu3) || a.OzelKodu3 == ozelKodu3)
            && (string.IsNullOrEmpty(ozelKodu4) || a.OzelKodu4 == ozelKodu4)
            && (string.IsNullOrEmpty(ozelKodu5) || a.OzelKodu5 == ozelKodu5)
            && (string.IsNullOrEmpty(grupKodu) || a.GrupKodu == grupKodu)
            && (sadeceAnabirim == false || a.MainUnit == 1)
            && (aktiflik >= 0 ? a.Active == aktiflik : true)
            && a.DepoId == depoId
            ); 
            
            // Without tumunuGetir, the first 250 of the already loaded rows are kept.
            if (!tumunuGetir) { 
                liste = liste.Take(250).ToList(); // 250 taneden fazlasını gösterme
            } 
            return liste;
        }
        /// <summary>
        /// aranan must not be null, because ToLower is called on it directly, and the term searches
        /// StokAdi only. stokId of 0 or below, such as the default -1, matches every item, and no
        /// row cap is applied.
        /// </summary>
        public List<DvItemsWarehouse> depoMiktarListele(string aranan = "", int stokId = -1)
        {
            aranan = aranan.ToLower();
            return GetAll(a =>
            (string.IsNullOrEmpty(aranan) || (a.StokAdi ?? "").ToLower().Contains(aranan)) &&
            (stokId <= 0 || a.StokId == stokId)
            );
        }
    }
}
