/*
 * Fetches the document rows linked to a given LogoGuid.
 */
using System.Collections.Generic;
using System.Linq;
using ManagementBusiness.Repository;
using ManagementDataAccess.Models;
namespace ManagementBusiness.Business.Views
{
    public class BllKetsDocument : Repository<ValvonixKetsDokuman>
    { 
             
        /// <summary>
        /// Compares LogoGuid by exact equality, with no lowering or trimming.
        /// </summary>
        public List<ValvonixKetsDokuman> Listele(string guid)
        {
            return GetAll(x => x.LogoGuid == guid).ToList();
        } 

    }
}
