/*
 * Declares an internal class with no members, so it carries no behaviour.
 */
namespace ManagementBusiness.Business.Views
{
    internal class BllTasarim
    {
    }
}
