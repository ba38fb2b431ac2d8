/*
 * Lists ValvonixProject rows whose Code, Name, Specode or Prjrespon contains the search text,
 * ignoring case. An empty search returns every row.
 */
using ManagementBusiness.Repository;
using ManagementDataAccess.Models;
using System.Linq.Expressions;

namespace ManagementBusiness.Business.Views
{
    public class BllValvonixProject : Repository<ValvonixProject>
    {
        public List<ValvonixProject> Listele(string aranan)
        {
            // aranan must not be null, because ToLower is called on it directly.
            aranan = aranan.ToLower();

            return this.GetAll(a =>
                    string.IsNullOrEmpty(aranan)
                    || (a.Code ?? "").ToLower().Contains(aranan)
                    || (a.Name ?? "").ToLower().Contains(aranan)
                    || (a.Specode ?? "").ToLower().Contains(aranan)
                    || (a.Prjrespon ?? "").ToLower().Contains(aranan)
                )
                .ToList();
        }
    }
}
