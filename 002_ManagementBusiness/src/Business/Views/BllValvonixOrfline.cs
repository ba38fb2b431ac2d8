/*
 * Lists ValvonixOrfline rows whose Ficheno or Name contains the search text. When fisId is
 * positive, the list is narrowed to the lines whose Ordficheref equals it.
 */
using ManagementBusiness.Repository;
using ManagementDataAccess.Models;
using System.Linq.Expressions;

namespace ManagementBusiness.Business.Views
{
    public class BllValvonixOrfline : Repository<ValvonixOrfline>
    {
        public List<ValvonixOrfline> Listele(string aranan, int fisId)
        {
            // aranan must not be null here, since ToLower is called on it directly.
            aranan = aranan.ToLower();

            // A fisId of 0 or less leaves Ordficheref unfiltered, so every matching line of every
            // fiche is returned.
            return this.GetAll(a =>
                    (
                        string.IsNullOrEmpty(aranan)
                        || (a.Ficheno ?? "").ToLower().Contains(aranan)
                        || (a.Name ?? "").ToLower().Contains(aranan)
                    ) && (fisId > 0 ? a.Ordficheref == fisId : true)
                )
                .ToList();
        }
    }
}
