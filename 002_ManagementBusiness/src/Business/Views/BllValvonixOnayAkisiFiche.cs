/*
 * Filters ValvonixOnayAkisiFiche rows from the inherited repository's GetAll into a list. The
 * filters are a free-text search, two code filters, a date range, a staff name, a client
 * reference, an optional ustPersonelId match and a status exclusion. Inputs are normalised first,
 * so each predicate clause can treat an empty or sentinel value as "no filter". The clauses are
 * joined with AND, so a row must pass every active one.
 */
using ManagementBusiness.Repository;
using ManagementDataAccess.Models;
using System.Linq.Expressions;

namespace ManagementBusiness.Business.Views
{
    public class BllValvonixOnayAkisiFiche : Repository<ValvonixOnayAkisiFiche>
    {
        public List<ValvonixOnayAkisiFiche> Listele(
            string aranan,
            DateTime? tarih1 = null,
            DateTime? tarih2 = null,
            string clCyphcode = null,
            string clSpecode = null,
            string personelAdi = null,
            int? cariId = null,
            string ustPersonelId = "-1",
            bool sevkedilebilir = false,
            int onaySeviyesi = 1
        )
        {
            // Null search and code inputs become empty strings, so their clauses pass every row.
            // Non-null inputs are lower-cased to line up with the lower-cased columns in the
            // Contains checks.
            aranan = aranan?.ToLower() ?? "";
            clCyphcode = clCyphcode?.ToLower() ?? "";
            clSpecode = clSpecode?.ToLower() ?? "";
            // With no dates given, the range spans the current year from January 1 at 00:00:00 to
            // December 31 at 23:59:59, with both ends inclusive.
            tarih1 ??= new DateTime(DateTime.Now.Year, 1, 1);
            tarih2 ??= new DateTime(DateTime.Now.Year, 12, 31, 23, 59, 59);
            personelAdi = personelAdi?.Trim().ToLower();

            // The ustPersonelId match applies only when onaySeviyesi is 2 and ustPersonelId is
            // neither empty nor "-1". With sevkedilebilir false, rows whose Orfstatus is
            // "Sevkedilebilir" are dropped; with true, no status filter applies. A cariId of null
            // or -1 turns the client filter off, but cariId 0 still keeps only rows with Clientref
            // 0.
            return this
                .GetAll(a =>
                    (
                        string.IsNullOrEmpty(aranan)
                        || (a.Cldefinition ?? "").ToLower().Contains(aranan)
                        || (a.Orfficheno ?? "").ToLower().Contains(aranan)
                    )
                    && (
                        string.IsNullOrEmpty(clCyphcode)
                        || (a.Orfcyphcode ?? "").ToLower().Contains(clCyphcode)
                    )
                    && (
                        string.IsNullOrEmpty(clSpecode)
                        || (a.Orfspecode ?? "").ToLower().Contains(clSpecode)
                    )
                    && a.Orfdate <= tarih2
                    && a.Orfdate >= tarih1
                    && (string.IsNullOrEmpty(personelAdi) || a.Whoname == personelAdi)
                    && (cariId == null || cariId == -1 || a.Clientref == cariId)
                    && (
                        onaySeviyesi != 2
                        || string.IsNullOrEmpty(ustPersonelId)
                        || ustPersonelId == "-1"
                        || a.Userpayrollusername == ustPersonelId
                    )
                    && (sevkedilebilir == true || a.Orfstatus != "Sevkedilebilir")
                )
                .ToList();
        }
    }
}
