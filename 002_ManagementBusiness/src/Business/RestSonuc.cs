/*
 * Carries an integer result, a message starting empty and an object starting as a new EntMessage.
 */
using ManagementDataAccess.Entities;

namespace ManagementBusiness.Business
{
    public class RestSonuc
    {

        public int Sonuc { get; set; }
        public string SonucMesaji { get; set; } = "";
        public object SonucObject { get; set; } = new EntMessage();

    }
}
