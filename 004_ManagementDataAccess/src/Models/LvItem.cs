/*
 * Has no Logicalref, so it is mapped keyless; ItemsName reads ITEMS_NAME.
 */
namespace ManagementDataAccess.Models;

public class LvItem
{
    public string? ItemsName { get; set; }
}
