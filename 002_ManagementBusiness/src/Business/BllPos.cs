/*
 * Saves POS records by Logicalref and updates single fields on stored records.
 */
using System.Linq;
using ManagementDataAccess.Models;
using ManagementBusiness.Repository;
namespace ManagementBusiness.Business
{
    public class BllPos : Repository<DvPos>
    {
        /// <summary>
        /// A positive Logicalref updates and any other value inserts; the same object is returned.
        /// </summary>
        public DvPos EkleGuncelle(DvPos pos)
        {
            if (pos.Logicalref > 0)
                Update(pos);
            else
                Add(pos);
            return pos;
        }
        /// <summary>
        /// Loads the record in its own context, changes only ErpStatus and saves. Returns false,
        /// saving nothing, when no record has that Logicalref.
        /// </summary>
        public bool UpdateStatus(int logicalref, int erpStatus)
        {
            using (var context = new LogoContext())
            {
                var evrak = context.DvPos.FirstOrDefault(p => p.Logicalref == logicalref);
                if (evrak == null) return false;

                evrak.ErpStatus = erpStatus;
                context.SaveChanges();
                return true;
            }
        }
        /// <summary>
        /// Same pattern as UpdateStatus, but sets only Clientref.
        /// </summary>
        public bool UpdateClcard(int logicalref, int clientref)
        {
            using (var context = new LogoContext())
            {
                var evrak = context.DvPos.FirstOrDefault(p => p.Logicalref == logicalref);
                if (evrak == null) return false;

                evrak.Clientref = clientref;
                context.SaveChanges();
                return true;
            }
        }
    }

    
}
