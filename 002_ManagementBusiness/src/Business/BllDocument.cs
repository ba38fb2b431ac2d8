/*
 * Saves, filters and deletes DvDocument records through the Repository<DvDocument> base.
 * DokumanEkle updates the record when Id is positive and adds it otherwise.
 */
using ManagementBusiness.Repository;
using ManagementDataAccess.Models;

namespace ManagementBusiness.Business;

public class BllDocument : Repository<DvDocument>
{
    public object DokumanEkle(DvDocument detay)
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
    
    public List<DvDocument> Listele(string aranan,int? kaynakId=null,int? tur=null,int? cariId=null)
    {
        // A null search text becomes empty, which matches every row. Otherwise Aciklama is matched
        // as a case-insensitive substring, and each null filter argument is skipped.
        aranan = aranan?.ToLower() ?? "";
        return GetAll(a => (string.IsNullOrEmpty(aranan) || (a.Aciklama ?? "").ToLower().Contains(aranan))&&
                           (kaynakId==null || a.KaynakId==kaynakId)&&(tur==null || a.Tur==tur)&&(cariId==null || a.CariId==cariId)).ToList();
    }
    public object? DokumanSil(int logicalref)
    {
        var rec = GetAll().FirstOrDefault(d => d.Id == logicalref);
        if (rec != null)
        {
            Delete(rec);
            return rec;
        }

        return null;
    }
}
