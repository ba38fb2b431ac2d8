/*
 * Declares an empty class with no members.
 */
namespace ManagementDataAccess.Entities;

public class EntMessage
{
}
