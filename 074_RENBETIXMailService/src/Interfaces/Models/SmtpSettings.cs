/*
 * Holds the SMTP server address, port, MailKit socket security mode and login credentials that the
 * mail service uses to connect and authenticate.
 */
using MailKit.Security;

namespace RENBETIX.Mail.Service.Interfaces.Models
{
    public class SmtpSettings
    {
        public const string SectionName = "SmtpSettings";

        public string Server { get; set; }
        public int ServerPort { get; set; }
        public SecureSocketOptions ServerSecurity { get; set; }

        public string ServerLogin { get; set; }
        public string ServerLoginPassword { get; set; }
    }
}
