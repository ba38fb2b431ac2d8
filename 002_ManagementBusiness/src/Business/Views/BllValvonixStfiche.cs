/*
 * Filters ValvonixStfiche rows into a list of at most 100 entries. A text search runs over
 * Definition and Ficheno, with substring matches on the two client codes. Exact, case-lowered
 * matches apply to SatisElemani and Shpagncod, and an inclusive date range applies on Date.
 * Optional Controlinfo, Trcode and client filters complete the predicate. Null inputs are
 * normalised before the predicate, and an empty or null value turns its clause off.
 */
using System.Linq.Expressions;
using ManagementBusiness.Repository;
using ManagementDataAccess.Models;

namespace ManagementBusiness.Business.Views
{
    public class BllValvonixStfiche : Repository<ValvonixStfiche>
    {
        public List<ValvonixStfiche> Listele(
            string aranan,
            DateTime? tarih1 = null,
            DateTime? tarih2 = null,
            string Clcyphcode = null,
            string Clspecode = null,
            string personelAdi = null,
            string tasiyiciKod = null,
            bool? controlInfo = null,
            int? trcode = null,
            int? cariId = null
        )
        {
            // Null text inputs become "", so their clauses pass every row. The rest are
            // lower-cased to match the lower-cased columns.
            aranan = aranan?.ToLower() ?? "";
            Clcyphcode = Clcyphcode?.ToLower() ?? "";
            Clspecode = Clspecode?.ToLower() ?? "";
            // Missing dates default to the current calendar year, from January 1 at 00:00:00 to
            // December 31 at 23:59:59.
            tarih1 ??= new DateTime(DateTime.Now.Year, 1, 1, 00, 00, 00);
            tarih2 ??= new DateTime(DateTime.Now.Year, 12, 31, 23, 59, 59);
            personelAdi = personelAdi?.Trim().ToLower();
            // personelAdi and tasiyiciKod are trimmed as well as lower-cased, so " AB " matches a
            // column value of "ab". A null value stays null, and string.IsNullOrEmpty then skips
            // its clause.
            tasiyiciKod = tasiyiciKod?.Trim().ToLower();

            // controlInfo null applies no filter. controlInfo true keeps rows with Controlinfo 0,
            // and false keeps rows with Controlinfo 1. A cariId of null or -1 skips the client
            // clause. Take(100) keeps the first 100 matches in whatever order GetAll yields.
            return this.GetAll(a =>
                    (
                        string.IsNullOrEmpty(aranan)
                        || (a.Definition ?? "").ToLower().Contains(aranan)
                        || (a.Ficheno ?? "").ToLower().Contains(aranan)
                    )
                    && (
                        string.IsNullOrEmpty(Clcyphcode)
                        || (a.Clcyphcode ?? "").ToLower().Contains(Clcyphcode)
                    )
                    && (
                        string.IsNullOrEmpty(Clspecode)
                        || (a.Clspecode ?? "").ToLower().Contains(Clspecode)
                    )
                    && (a.Date >= tarih1 && a.Date <= tarih2)
                    && (
                        string.IsNullOrEmpty(personelAdi)
                        || ((a.SatisElemani ?? "").ToLower() == personelAdi)
                    )
                    && (
                        string.IsNullOrEmpty(tasiyiciKod)
                        || ((a.Shpagncod ?? "").ToLower() == tasiyiciKod)
                    )
                    && (
                        controlInfo == null
                        || (
                            controlInfo != true ? a.Controlinfo == 1 : a.Controlinfo == 0
                        )
                    )
                    && (trcode == null || a.Trcode == trcode)
                    && (cariId == null || cariId == -1 || a.Clientref == cariId)
                )
                .Take(100)
                .ToList();
        }
    }
}
