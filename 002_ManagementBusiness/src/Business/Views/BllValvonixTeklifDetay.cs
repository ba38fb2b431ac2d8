/*
 * Lists ValvonixTeklifDetay rows with a text search over item name, item code, Ficheno and
 * Definition. The list can be narrowed by fiche, stock or client when those ids are positive.
 */
using ManagementBusiness.Repository;
using ManagementDataAccess.Models;
using System.Linq.Expressions;

namespace ManagementBusiness.Business.Views
{
    public class BllValvonixTeklifDetay : Repository<ValvonixTeklifDetay>
    {
        public List<ValvonixTeklifDetay> Listele(
            string aranan = "",
            int fisId = -1,
            int? stokId = null,
            int? cariId = null
        )
        {
            // aranan defaults to "" but must not be passed as null, since ToLower is called on it
            // directly.
            aranan = aranan.ToLower();

            // Any id of 0, -1 or null leaves its clause off. For example, with fisId 5 and stokId
            // null, the method returns every line of fiche 5.
            return this.GetAll(a =>
                (
                    string.IsNullOrEmpty(aranan)
                    || (a.ItmName ?? "").ToLower().Contains(aranan)
                    || (a.ItmCode ?? "").ToLower().Contains(aranan)
                    || (a.Ficheno ?? "").ToLower().Contains(aranan)
                    || (a.Definition ?? "").ToLower().Contains(aranan)
                ) &&	(fisId > 0 ? a.Ficheref == fisId : true)
                    && (stokId != null && stokId > 0 ? a.Stockref == stokId.Value : true)
                    && (cariId != null && cariId > 0 ? a.Clientref == cariId.Value : true)
            );
        }
    }
}
