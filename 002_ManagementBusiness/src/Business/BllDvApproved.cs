/*
 * Keeps a four-level approval record for each Ordficheref in DvApproved and lets such records be
 * listed or deleted. FisOnayla opens its own LogoContext, loads or creates the record, and writes
 * the chosen level's status, user, time and text. It calls SaveChanges only once at the end, so a
 * rejected level leaves nothing saved, including a newly created record.
 */
using ManagementBusiness.Repository;
using ManagementDataAccess.Models;
using Microsoft.EntityFrameworkCore;

namespace ManagementBusiness.Business;

public class BllDvApproved: Repository<DvApproved>
{
    public List<DvApproved> Listele(string aranan)
    {
        // aranan must not be null, because ToLower is called on it. An empty string returns the
        // first 150 rows without filtering.
        aranan = aranan.ToLower();
        return GetAll(a => string.IsNullOrEmpty(aranan) || (a.Approve1text ?? "").ToLower().Contains(aranan)).Take(150).ToList();
    }

    public DvApproved FisOnayla(DvApproved detay, int onaySeviyesi, int userId, int onayDurumu, string aciklama)
    {
        using var db = new LogoContext();
        var mevcut = db.DvApproveds.FirstOrDefault(x => x.Ordficheref == detay.Ordficheref);

        // Eğer kayıt yoksa, yeni kayıt oluştur
        if (mevcut == null)
        {
            mevcut = new DvApproved
            {
                Ordficheref = detay.Ordficheref.GetValueOrDefault()
            };
            db.DvApproveds.Add(mevcut);
        }

        var now = DateTime.Now;

        // Levels 2 to 4 each require the level before to hold exactly 1. For example, with
        // Approve1 = 1 and Approve2 = 0, level 2 can be written again but level 3 throws. A new
        // record has no earlier approvals, so only level 1 succeeds on it, and any level outside 1
        // to 4 throws.
        switch (onaySeviyesi)
        {
            case 1:
                mevcut.Approve1 = onayDurumu;
                mevcut.Approve1user = userId;
                mevcut.Approve1date = now;
                mevcut.Approve1text = aciklama;
                break;

            case 2:
                if (mevcut.Approve1 != 1)
                    throw new Exception("2. onay yapılmadan önce 1. onayın tamamlanmış olması gerekir.");
                mevcut.Approve2 = onayDurumu;
                mevcut.Approve2user = userId;
                mevcut.Approve2date = now;
                mevcut.Approve2text = aciklama;
                break;

            case 3:
                if (mevcut.Approve2 != 1)
                    throw new Exception("3. onay yapılmadan önce 2. onayın tamamlanmış olması gerekir.");
                mevcut.Approve3 = onayDurumu;
                mevcut.Approve3user = userId;
                mevcut.Approve3date = now;
                mevcut.Approve3text = aciklama;
                break;

            case 4:
                if (mevcut.Approve3 != 1)
                    throw new Exception("4. onay yapılmadan önce 3. onayın tamamlanmış olması gerekir.");
                mevcut.Approve4 = onayDurumu;
                mevcut.Approve4user = userId;
                mevcut.Approve4date = now;
                mevcut.Approvetext = aciklama;
                break;

            default:
                throw new Exception("Geçersiz onay seviyesi.");
        }

        db.SaveChanges();
        return mevcut;
    }

    public object? FisOnayKaldir(int logicalref)
    {
        // Deletes the row whose Logicalref matches and returns it, or returns null when no row has
        // that key.
        var rec = GetAll().FirstOrDefault(d => d.Logicalref == logicalref);
        if (rec != null)
        {
            Delete(rec);
            return rec;
        }

        return null;
    }
}
