/*
 * Searches account cards in the ValvonixClcard view and fetches one card by Logicalref. Listele
 * combines a case-insensitive text match on Code or Definition with equality filters on the
 * authority code, five special codes, city, card type and active flag. Each filter is dropped when
 * its argument is empty or negative.
 */
using ManagementBusiness.Repository;
using ManagementDataAccess.Models;

namespace ManagementBusiness.Business.Views
{
    public class BllVwCariKart : Repository<ValvonixClcard>
    {
        public List<ValvonixClcard> Listele(string aranan, string yetkiKodu, string ozelKodu, string ozelKodu2, string ozelKodu3, string ozelKodu4, string ozelKodu5, string orderDay, string sehir, short firmaTuru, short aktiflik, int cariTipi, bool tumunuGetir = false)
        {
            // orderDay ve cariTipi (borç/alacak) için görünümde bilinen bir sütun yok: filtrelenmez
            aranan = aranan?.ToLower();
            // Code and city filters need equal values. A firmaTuru or aktiflik below zero disables
            // its filter, whereas 0 matches only rows holding 0.
            var liste = GetAll(a =>
            (string.IsNullOrEmpty(aranan) || (a.Code ?? "").ToLower().Contains(aranan) ||
            (a.Definition ?? "").ToLower().Contains(aranan))
            && (string.IsNullOrEmpty(yetkiKodu) || a.Cyphcode == yetkiKodu)
            && (string.IsNullOrEmpty(ozelKodu) || a.Specode == ozelKodu)
            && (string.IsNullOrEmpty(ozelKodu2) || a.Specode2 == ozelKodu2)
            && (string.IsNullOrEmpty(ozelKodu3) || a.Specode3 == ozelKodu3)
            && (string.IsNullOrEmpty(ozelKodu4) || a.Specode4 == ozelKodu4)
            && (string.IsNullOrEmpty(ozelKodu5) || a.Specode5 == ozelKodu5)
            && (string.IsNullOrEmpty(sehir) || a.City == sehir)
            && (firmaTuru >= 0 ? a.Cardtype == firmaTuru : true)
            && (aktiflik >= 0 ? a.Active == aktiflik : true)
            );

            // Unless tumunuGetir is true, only the first 250 matches are returned, in the order
            // GetAll yields them.
            if (!tumunuGetir)
            {
                liste = liste.Take(250).ToList(); // 250 taneden fazlasını gösterme
            }
            return liste;
        }

        /// <summary>
        /// Looks up a single card by its Logicalref through the inherited GetSingle.
        /// </summary>
        public ValvonixClcard GetCariLogicalref(int logicalref)
        {
            return GetSingle(a => a.Logicalref == logicalref);
        }
    }
}
