/*
 * Lists ValvonixSlsman rows whose Code, Definition, Specode or Cyphcode contains the search text,
 * ignoring case. An empty search returns every row.
 */
using ManagementBusiness.Repository;
using ManagementDataAccess.Models;
using System.Linq.Expressions;

namespace ManagementBusiness.Business.Views
{
    public class BllValvonixSlsman : Repository<ValvonixSlsman>
    {
        public List<ValvonixSlsman> Listele(string aranan)
        {
            // aranan must not be null, because ToLower is called on it directly.
            aranan = aranan.ToLower();

            return this.GetAll(a =>
                    string.IsNullOrEmpty(aranan)
                    || (a.Code ?? "").ToLower().Contains(aranan)
                    || (a.Definition ?? "").ToLower().Contains(aranan)
                    || (a.Specode ?? "").ToLower().Contains(aranan)
                    || (a.Cyphcode ?? "").ToLower().Contains(aranan)
                )
                .ToList();
        }
    }
}
