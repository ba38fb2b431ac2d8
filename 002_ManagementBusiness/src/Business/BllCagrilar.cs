/*
 * Adds call records without duplicating them by Logicalref, and updates the request fields of an
 * existing record. Errors while adding come back as an anonymous object instead of an exception.
 */
using ManagementBusiness.Repository;
using ManagementDataAccess.Models;
using System;
using System.Linq;

namespace ManagementBusiness.Business
{
    public class BllCagrilar : Repository<DvCagrilar>
    {
        public object CagriEkle(DvCagrilar detay)
        {
            try
            {
                // If a record with the same Logicalref exists, it is returned unchanged and the
                // new one is not inserted.
                var values = new BllCagrilar().GetSingle(a=>a.Logicalref == detay.Logicalref);
                if (values != null) 
                {
                    return values;
                }

                Add(detay);
                return detay;
            }
            catch (Exception ex)
            {
                return new
                {
                    hata = true,
                    hataMesaj = "Çağrı ekleme sırasında hata oluştu.",
                    trace = ex.Message,
                    stackTrace = ex.StackTrace,
                    data = detay
                };
            }
        }

        public object CagriDetayEkle(int Id, string talepDetay, int musteriId, int ilgiliId, int durum, string talepSonuc)
        {
            var values = GetAll().FirstOrDefault(d => d.Logicalref == Id);
            if (values != null) // Mevcut ise güncelle
            {
                values.TalepDetay = talepDetay;
                values.MusteriId = musteriId;
                values.KisiId = ilgiliId;
                values.Durum = durum;
                values.TalepSonuc = talepSonuc;
                Update(values);
                return values;
            }
            // Returns null when no record has this Id, so callers must check the result before
            // using it.
            return null;
        }
    }
}
