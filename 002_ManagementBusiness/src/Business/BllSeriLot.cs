using ManagementDataAccess.Models;
using ManagementBusiness.Repository;

namespace ManagementBusiness.Business
{
    public class BllSeriLot : Repository<LgSerilotn>
    {
        /// <summary>
        /// Matches the code together with the item's tracking type, using -1 when Tracktype is
        /// null; returns null when nothing matches.
        /// </summary>
        public LgSerilotn SeriLotGetir(LgItem stok, string seriLotNo)
        {
            short slType = stok.Tracktype ?? -1;
            return GetAll(a => a.Code == seriLotNo && a.Sltype == slType).FirstOrDefault();
        }

    }
}
