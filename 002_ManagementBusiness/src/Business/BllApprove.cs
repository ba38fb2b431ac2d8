/*
 * Approval records (LgApprove) are added, updated or removed through the inherited Repository. A
 * positive Logicalref means the record already exists and is updated.
 */
using ManagementDataAccess.Models;
using ManagementBusiness.Repository;
namespace ManagementBusiness.Business
{
    public class BllApprove : Repository<LgApprove>
    {
        public object FisOnayla(LgApprove detay)
        {
            if (detay.Logicalref > 0)
                Update(detay);
            else
                Add(detay);

            return detay;
        }

        /// <summary>
        /// Looks the record up by Logicalref and returns the deleted record, or null when none
        /// matches.
        /// </summary>
        public object FisOnayKaldir(int logicalref)
        {
            var kayit = GetSingle(d => d.Logicalref == logicalref);
            if (kayit != null)
            {
                Delete(kayit);
                return kayit;
            }
            return null;
        }
    }
}
