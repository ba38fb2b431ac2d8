/*
 * Lists unapproved rows for one depot. A positive kullaniciId limits them to that user, while zero
 * or negative returns every user's rows.
 */
using ManagementBusiness.Repository;
using ManagementDataAccess.Models;

namespace ManagementBusiness.Business;

public class BllValvonixOnaylanmamisSayimlar : Repository<ValvonixOnaylanmamisSayimlar>
{
    public List<ValvonixOnaylanmamisSayimlar> OnaylanmamisSayimlar(short depoNr, int kullaniciId)
    {
        return GetAll(a => a.DepoNr == depoNr && a.Onaylandi == false && (kullaniciId <= 0 || a.KullaniciId == kullaniciId)).ToList();
    }
}
