/*
 * Builds an account statement: every movement row whose Clientref equals the account id, ordered
 * by date.
 */
using System.Collections.Generic;
using System.Linq;
using ManagementBusiness.Repository;
using ManagementDataAccess.Models;
namespace ManagementBusiness.Business.Views
{
    public class BllValvonixCariDetayliEkstre : Repository<ValvonixCariDetayliEkstre>
    {
        /// <summary>
        /// OrderBy is stable, so movements that share a Date keep the order in which GetAll
        /// returned them.
        /// </summary>
        public List<ValvonixCariDetayliEkstre> CariEkstreGetir(int cariId)
        {
            // Carinin tüm hareketlerini getir
            var liste = GetAll(a => a.Clientref == cariId);
             
            // Tarihe göre sırala
            liste = liste.OrderBy(a => a.Date).ToList();

            return liste;
        }
    }
}
