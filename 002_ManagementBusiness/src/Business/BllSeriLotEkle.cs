/*
 * Adds serial or lot records typed by the item's tracking type and sets the state of an existing
 * one by code.
 */
using ManagementDataAccess.Models;
using ManagementBusiness.Repository;

namespace ManagementBusiness.Business
{
    public class BllSeriLotEkle : Repository<LgSerilotn>
    {
        public object SeriLotEkle(LgSerilotn detay)
        {
            var kart = new Views.BllDvItems().GetSingle(a => a.StokId == detay.Itemref);
            // The serial/lot type is always taken from the item card found by Itemref, replacing
            // any value the caller sent.
            detay.Sltype = kart.TrackType;
            Add(detay);
            return detay;
        }

        public void SeriLotStateGuncelle(string code)
        {
            using (var context = new LogoContext())
            {
                // Projects only Logicalref into a new detached entity for the first record with
                // this code.
                var entity = context.LgSerilotn
                    .Where(x => x.Code == code)
                    .Select(x => new LgSerilotn { Logicalref = x.Logicalref })
                    .FirstOrDefault();

                if (entity != null)
                {
                    entity.State = 1;
                    // Attaching and flagging just State makes SaveChanges write State = 1 alone,
                    // leaving other columns untouched.
                    context.LgSerilotn.Attach(entity);
                    context.Entry(entity).Property(x => x.State).IsModified = true;
                    context.SaveChanges();
                }
            }
        }

    }
}
