/*
 * Filters ValvonixClfline rows through the inherited GetAll, joining text, client, code,
 * date-range and salesperson criteria with AND; each criterion left empty, null or non-positive is
 * skipped.
 */
using ManagementBusiness.Repository;
using ManagementDataAccess.Models;

namespace ManagementBusiness.Business.Views
{
    public class BllVwClfline : Repository<ValvonixClfline>
    {
        /// <summary>
        /// aranan must not be null, since it is lowercased first; empty disables the search over
        /// Definition, Code and Tranno.
        /// </summary>
        public List<ValvonixClfline> Listele(string aranan, int cariId, DateTime? tarih1 = null, DateTime? tarih2 = null, string clSpecode = null, string clCyphcode = null, string personelAdi = null, int? salesmanref = null)
        {
            aranan = aranan.ToLower();

            tarih1 ??= new DateTime(2000, 01, 01);
            // Unset bounds span a fixed early date to the current year's last second, both
            // inclusive.
            tarih2 ??= new DateTime(DateTime.Now.Year, 12, 31, 23, 59, 59);
            // The name must match exactly, while the code filters match substrings.
            personelAdi = personelAdi?.Trim().ToLower();
            clSpecode = clSpecode?.ToLower();
            clCyphcode = clCyphcode?.ToLower();

            return GetAll(a =>
            (string.IsNullOrEmpty(aranan) ||
                ((a.Definition ?? "").ToLower().Contains(aranan) ||
                    (a.Code ?? "").ToLower().Contains(aranan) ||
                    (a.Tranno ?? "").ToLower().Contains(aranan)
                )) &&
            (cariId > 0 ? a.Clientref == cariId : true) &&
            (string.IsNullOrEmpty(clSpecode) || (a.Clspecode ?? "").ToLower().Contains(clSpecode)) &&
            (string.IsNullOrEmpty(clCyphcode) || (a.Clcyphcode ?? "").ToLower().Contains(clCyphcode))
            && a.Date <= tarih2 && a.Date >= tarih1
            && (string.IsNullOrEmpty(personelAdi) || (a.SlsmanName ?? "").ToLower() == personelAdi)
             && (salesmanref == null || a.Salesmanref == salesmanref)
            , null).ToList();
        }


        public BllVwClfline()
        {
        }
    }
}
