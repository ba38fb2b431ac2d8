/*
 * Request records (DvTalepler) are saved through the inherited Repository, and their status or
 * closing flag can be changed. An Id above zero updates the record, and any other Id adds one.
 */
using ManagementDataAccess.Models;
using ManagementBusiness.Repository;
namespace ManagementBusiness.Business
{
    public class BllTalep : Repository<DvTalepler>
    {
        public object TalepEkleGuncelle(DvTalepler detay)
        {
            if (detay.Id > 0)
                Update(detay);
            else
                Add(detay);

            return detay;
        }

        /// <summary>
        /// Returns null without writing when no request has the Id; otherwise only Durum changes.
        /// </summary>
        public object TalepDurumGuncelle(int Id, int durum)
        {
            var talep = GetSingle(d => d.Id == Id);
            if (talep != null)
            {
                talep.Durum = durum;
                Update(talep);
            }
            return talep;
        }

        /// <summary>
        /// Follows the same lookup-and-update pattern as TalepDurumGuncelle but sets Kapandi
        /// instead.
        /// </summary>
        public object TalepKapatma(int Id, int kapandi)
        {
            var talep = GetSingle(d => d.Id == Id);
            if (talep != null)
            {
                talep.Kapandi = kapandi;
                Update(talep);
            }
            return talep;
        }
    }
}
