using ManagementDataAccess.Models;
using ManagementBusiness.Repository;
namespace ManagementBusiness.Business
{
    public class BllApproveListele : Repository<ValvonixApproved>
    {
        /// <summary>
        /// The result never depends on fisTuru; only aranan is passed on.
        /// </summary>
        public List<ValvonixApproved> Listele(string aranan, int fisTuru)
        {
            // onay görünümünde fiş türü (modnr) sütunu yok: aramayı BllValvonixApproved ile aynı yapar
            return new BllValvonixApproved().Listele(aranan);
        }
    }
}
