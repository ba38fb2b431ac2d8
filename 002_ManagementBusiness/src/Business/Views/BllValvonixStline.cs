/*
 * Lists ValvonixStline rows with a text search over item name, item code, Ficheno and Definition.
 * Optional reference filters cover fiche, invoice, project, stock and client, and a date range
 * applies on Date. Each reference filter is active only for a positive value, so the -1 and null
 * defaults leave it off.
 */
using System.Linq.Expressions;
using ManagementBusiness.Repository;
using ManagementDataAccess.Models;

namespace ManagementBusiness.Business.Views
{
    public class BllValvonixStline : Repository<ValvonixStline>
    {
        public List<ValvonixStline> Listele(
            string aranan = "",
            int fisId = -1,
            int faturaId = -1,
            int projectRef = -1,
            int? stokId = null,
            int? cariId = null,
            DateTime? tarih1 = null,
            DateTime? tarih2 = null
        )
        {
            // aranan defaults to "" but must not be passed as null, since ToLower is called on it
            // directly.
            aranan = aranan.ToLower();
            // Without dates, only lines dated in the current calendar year are returned. Callers
            // wanting other years must pass both bounds.
            tarih1 ??= new DateTime(DateTime.Now.Year, 1, 1);
            tarih2 ??= new DateTime(DateTime.Now.Year, 12, 31, 23, 59, 59);

            // Because every reference check tests for a value above 0, passing 0 or -1 behaves the
            // same. For example, fisId 0 returns lines from all fiches.
            return this.GetAll(a =>
                    (
                        string.IsNullOrEmpty(aranan)
                        || (a.ItmName ?? "").ToLower().Contains(aranan)
                        || (a.ItmCode ?? "").ToLower().Contains(aranan)
                        || (a.Ficheno ?? "").ToLower().Contains(aranan)
                        || (a.Definition ?? "").ToLower().Contains(aranan)
                    )
                    && (fisId > 0 ? a.Stficheref == fisId : true)
                    && (faturaId > 0 ? a.Invoiceref == faturaId : true)
                    && (projectRef > 0 ? a.Projectref == projectRef : true)
                    && (stokId != null && stokId > 0 ? a.Stockref == stokId.Value : true)
                    && (cariId != null && cariId > 0 ? a.Clientref == cariId.Value : true)
                    && a.Date <= tarih2
                    && a.Date >= tarih1
                )
                .ToList();
        }
    }
}
