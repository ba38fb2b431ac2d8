/*
 * Sets the Status of the LgOrfiche matching a Logicalref and persists it through the inherited
 * Update.
 */
using ManagementBusiness.Repository;
using ManagementDataAccess.Models;

namespace ManagementBusiness.Business;

/// <inheritdoc />
public class BllSiparisOnaylama : Repository<LgOrfiche>
{
    public object UpdateStatus(int logicalref, short? newStatus)
    {
        LgOrfiche? entity = GetAll().FirstOrDefault(x => x.Logicalref == logicalref);

        if (entity != null)
        {
            // A null newStatus is written as is.
            entity.Status = newStatus;
            Update(entity);
            return entity;
        }

        // Callers get null when no row matches.
        return null;
    }
}
