/*
 * Declares an internal class BllSpecode with no members or base type.
 */
using ManagementBusiness.Repository;
using ManagementDataAccess.Models;

namespace ManagementBusiness.Business;

internal class BllSpecode
{
}
