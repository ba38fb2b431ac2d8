/*
 * Settings containers for SMS, mail and the connection string. Without constructors,
 * SMSInformation and MailInformation stay null until assigned, and a null Port means no port was
 * supplied.
 */
namespace ManagementDataAccess.OtherModels
{
    public class AppSettings
    {
        public SMSSettings SMSInformation { get; set; }
        public MailSettings MailInformation { get; set; }
        public string ConnectionString { get; set; }
    }
    public class SMSSettings 
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public string Originator { get; set; }
    }
    public class MailSettings
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public string Smtp { get; set; }
        public int? Port { get; set; }
    }
}
