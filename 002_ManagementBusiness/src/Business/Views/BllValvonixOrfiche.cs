/*
 * Filters ValvonixOrfiche rows into a list. One search term is matched as a substring of
 * Definition, Ficheno or Docode. Exact-match filters cover the two client codes, the salesman name
 * and the client reference, and a date window applies on Date. Null inputs are turned into empty
 * strings or default dates before the predicate runs, and an empty value switches its clause off.
 */
using ManagementBusiness.Repository;
using ManagementDataAccess.Models;
using System.Linq.Expressions;

namespace ManagementBusiness.Business.Views
{
    public class BllValvonixOrfiche : Repository<ValvonixOrfiche>
    {
        public List<ValvonixOrfiche> Listele(
            string aranan,
            DateTime? tarih1 = null,
            DateTime? tarih2 = null,
            string clCyphcode = null,
            string clSpecode = null,
            string personelAdi = null,
            int? cariId = null
        )
        {
            // A null search becomes "", which matches every row. A non-null search is lower-cased
            // because each searched column is lower-cased before Contains.
            aranan = aranan?.ToLower() ?? "";
            clCyphcode = clCyphcode?.ToLower() ?? "";
            clSpecode = clSpecode?.ToLower() ?? "";
            // The default window is the whole current year, January 1 at 00:00:00 through December
            // 31 at 23:59:59.
            tarih1 ??= new DateTime(DateTime.Now.Year, 1, 1);
            tarih2 ??= new DateTime(DateTime.Now.Year, 12, 31, 23, 59, 59);
            personelAdi = personelAdi?.Trim().ToLower();

            // The Clcyphcode and Clspecode clauses use equality with the lower-cased input, not
            // substring search. A cariId of null or -1 disables the client clause, while any other
            // value, 0 included, must equal Clientref.
            return this
                .GetAll(a =>
                    (
                        string.IsNullOrEmpty(aranan)
                        || (a.Definition ?? "").ToLower().Contains(aranan)
                        || (a.Ficheno ?? "").ToLower().Contains(aranan)
                        || (a.Docode ?? "").ToLower().Contains(aranan)
                    )
                    && (string.IsNullOrEmpty(clCyphcode) || a.Clcyphcode == clCyphcode)
                    && (string.IsNullOrEmpty(clSpecode) || a.Clspecode == clSpecode)
                    && a.Date <= tarih2
                    && a.Date >= tarih1
                    && (string.IsNullOrEmpty(personelAdi) || a.Slsname == personelAdi)
                    && (cariId == null || cariId == -1 || a.Clientref == cariId)
                )
                .ToList();
        }
    }
}
