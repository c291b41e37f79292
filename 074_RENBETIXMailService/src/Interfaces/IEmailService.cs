/*
 * Contract for configuring a mail sender from configuration, then sending text mail with optional
 * attachments.
 */
using Microsoft.Extensions.Configuration;

namespace RENBETIX.Mail.Service.Interfaces
{
    public interface IEmailService
    {
        void SendTextMail(string from, string to, string subject = null, string text = null, string[] attatchedFiles = null);
        
        void Setup(IConfigurationSection configSection);
    }
}
