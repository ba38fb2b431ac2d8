/*
 * Lists ValvonixPos rows within a required date range on Tarih. Rows can be narrowed by a
 * substring search over six text columns and by client, and by default only rows with Status 1 are
 * kept. The result is sorted by Logicalref in descending order.
 */
using ManagementBusiness.Repository;
using ManagementDataAccess.Models;
using System.Linq.Expressions;

namespace ManagementBusiness.Business.Views
{
    public class BllValvonixPos : Repository<ValvonixPos>
    {
        public List<ValvonixPos> Listele(
            string aranan,
            int cariId,
            DateTime tarih1,
            DateTime tarih2,
            bool tumuGelsin
        )
        {
            // aranan must be non-null because it is lower-cased directly; an empty string disables
            // the search clause.
            aranan = aranan.ToLower();
            // A cariId of 0 or less skips the client filter. tumuGelsin true keeps every Status,
            // while false keeps only Status 1. Both tarih1 and tarih2 are inclusive.
            return this
                .GetAll(a =>
                    (
                        string.IsNullOrEmpty(aranan)
                        || (a.FirmDefinition ?? "").ToLower().Contains(aranan)
                        || (a.CustomerName ?? "").ToLower().Contains(aranan)
                        || (a.Definition ?? "").ToLower().Contains(aranan)
                        || (a.Code ?? "").ToLower().Contains(aranan)
                        || (a.Lineexp ?? "").ToLower().Contains(aranan)
                        || (a.CardNumber ?? "").ToLower().Contains(aranan)
                    )
                    && (cariId > 0 ? a.Clientref == cariId : true)
                    && a.Tarih <= tarih2
                    && a.Tarih >= tarih1
                    && (tumuGelsin || a.Status == 1)
                )
                .OrderByDescending(a => a.Logicalref)
                .ToList();
        }
    }
}
