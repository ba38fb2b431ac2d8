namespace ManagementDataAccess.Entities;

public class EntNumaraSablonlari
{
}
