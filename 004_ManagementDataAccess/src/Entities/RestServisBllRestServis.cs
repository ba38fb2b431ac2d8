namespace ManagementDataAccess.Entities;

public class RestServisBllRestServis
{
}
