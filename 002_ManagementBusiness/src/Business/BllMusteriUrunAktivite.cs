using System.Linq;
using ManagementDataAccess.Models;
using ManagementBusiness.Repository;
namespace ManagementBusiness.Business
{
    public class BllMusteriUrunAktivite : Repository<DvMusteriUrunIliskisiAktiviteler>
    {
        public object MusteriUrunAktiviteEkleGuncelle(DvMusteriUrunIliskisiAktiviteler detay)
        {
            Add(detay);

            return detay;
        }
        public object MusteriUrunAktiviteSil(int logicalref)
        {
            var m = GetAll().FirstOrDefault(d => d.Id == logicalref);
            if (m != null)
            {
                Delete(m);
                return m;
            }
            return null;
        }
    }

    
}
