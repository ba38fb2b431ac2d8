/*
 * Saves remote support records through the inherited repository. It inserts or updates by Id,
 * edits fields on an existing record, and assigns a customer to unassigned records of one type.
 */
using ManagementBusiness.Repository;
using ManagementDataAccess.Models;

namespace ManagementBusiness.Business;

public class BllUzakDestek : Repository<DvUzakDestek>
{
    public object UzakDestekEkleGuncelle(DvUzakDestek detay)
    {
        if (detay.Id > 0)
        {
            Update(detay);
        }
        else
        {
            Add(detay);
        }
        return detay;
    }

    /// <summary>
    /// Returns null when no record has that Id. Otherwise it overwrites the five fields, saves, and
    /// returns the record.
    /// </summary>
    public object UzakDestekDetay(int Id, string talepDetay, int musteriId, int ilgiliId, int durum, string talepSonuc)
    {

        var data = GetAll().FirstOrDefault(d => d.Id == Id);
        if (data != null)
        {
            data.TalepDetay = talepDetay;
            data.MusteriId = musteriId;
            data.IlgiliId = ilgiliId;
            data.Durum = durum;
            data.TalepSonuc = talepSonuc;
            Update(data);
            return data;
        }

        return null;
    }

    public object UzakDestekIpGuncelle(string tip, int musteriId)
    {

        // Only records of this Tip whose MusteriId is null or 0 change, with one Update per
        // record. The count goes into the result.
        var detay = GetAll()
        .Where(d => d.Tip == tip && (d.MusteriId == null || d.MusteriId == 0)).ToList();
        if (detay.Any())
        {

            foreach (var item in detay)
            {
                item.MusteriId = musteriId;
                Update(item);
            }
            return new { success = true, message = $"{detay.Count} kayıt güncellendi.", count = detay.Count };
        }

        return new { success = false, message = "Hiçbir kayıt bulunamadı veya zaten güncel.", count = 0 };
    }
}
