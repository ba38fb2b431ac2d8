using ManagementBusiness.Repository;
using ManagementDataAccess.Models;

namespace ManagementBusiness.Business;

/// <inheritdoc />
public class BllSlTrans : Repository<LgSltrans>
{
}
