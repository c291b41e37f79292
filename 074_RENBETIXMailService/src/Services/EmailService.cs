/*
 * Sends plain-text mail with optional file attachments through an SMTP server whose settings Setup
 * validates and stores. The settings live in a static field, so one Setup call serves every
 * instance. Setup must run before any send, or SendPlainMail throws. A send passes through
 * SendTextMail, which checks the addresses, then SendPlainMail, which builds the MIME message and
 * its attachments, then Send, which opens a fresh connection for that one message.
 */
using System;
using System.IO;
using log4net;
using Microsoft.Extensions.Configuration;
using MailKit;
using MailKit.Net.Smtp;
using MailKit.Security;
using MimeKit;
using RENBETIX.Mail.Service.Interfaces;
using RENBETIX.Mail.Service.Interfaces.Models;

namespace RENBETIX.Mail.Service.Services
{
    public class EmailService : IEmailService
    {
        private static readonly ILog _logger = LogManager.GetLogger("EmailService");

        /// <summary>
        /// Null until Setup succeeds. It is shared by all instances and replaced whole on each
        /// successful Setup, so a later call with another section changes where every instance
        /// sends.
        /// </summary>
        private static SmtpSettings _SmtpSettings = null;

        public void Setup(IConfigurationSection configSection)
        {
            if (configSection is null)
            {
                throw new ArgumentNullException(nameof(configSection));
            }

            // Each setting is read using its SmtpSettings property name as the key.
            var server = configSection[nameof(SmtpSettings.Server)];
            if (string.IsNullOrWhiteSpace(server))
            {
                throw new ArgumentNullException(nameof(SmtpSettings.Server));
            }

            var serverLogin = configSection[nameof(SmtpSettings.ServerLogin)];
            if (string.IsNullOrWhiteSpace(serverLogin))
            {
                throw new ArgumentNullException(nameof(SmtpSettings.ServerLogin));
            }

            var serverLoginPassword = configSection[nameof(SmtpSettings.ServerLoginPassword)];
            if (string.IsNullOrWhiteSpace(serverLoginPassword))
            {
                throw new ArgumentNullException(nameof(SmtpSettings.ServerLoginPassword));
            }

            // A missing or non-numeric port fails TryParse and throws.
            if (!int.TryParse(configSection[nameof(SmtpSettings.ServerPort)], out var serverPort))
            {
                throw new ArgumentNullException(nameof(SmtpSettings.ServerPort));
            }

            // Enum.TryParse without ignoreCase is case-sensitive, so a name must match a
            // SecureSocketOptions member exactly; numeric text also parses.
            if (!Enum.TryParse<SecureSocketOptions>(
                configSection[nameof(SmtpSettings.ServerSecurity)]
                ,out var serverSecurity))
            {
                throw new ArgumentNullException(nameof(SmtpSettings.ServerSecurity));
            }

            // Numeric text such as 99 parses to a value with no named member, and this check
            // rejects it.
            if (!Enum.IsDefined(typeof(SecureSocketOptions), serverSecurity))
            {
                throw new InvalidCastException(nameof(SmtpSettings.ServerSecurity));
            }

            // Built only after every check passes, so a failed Setup leaves any earlier settings
            // in place.
            _SmtpSettings = new SmtpSettings()
            {
                Server = server,
                ServerPort = serverPort,
                ServerLogin = serverLogin,
                ServerLoginPassword = serverLoginPassword,
                ServerSecurity = serverSecurity
            };
        }

        public void SendTextMail(string fromEmail, string toEmail, string subject = null
            , string text = null, string[] attatchedFiles = null)
        {
            if (string.IsNullOrWhiteSpace(fromEmail))
            {
                throw new ArgumentNullException(nameof(fromEmail));
            }

            if (string.IsNullOrWhiteSpace(toEmail))
            {
                throw new ArgumentNullException(nameof(toEmail));
            }

            // The server response that SendPlainMail returns is discarded here.
            SendPlainMail(fromEmail, toEmail, subject, text, attatchedFiles);
        }

        private string SendPlainMail(string fromEmail, string toEmail, string subject = null
            , string text = null, string[] attatchedFiles = null)
        {
            // Setup has not run or did not succeed.
            if (_SmtpSettings is null)
            {
                throw new ArgumentNullException(nameof(_SmtpSettings));
            }

            if (string.IsNullOrWhiteSpace(fromEmail))
            {
                throw new ArgumentNullException(nameof(fromEmail));
            }

            if (string.IsNullOrWhiteSpace(toEmail))
            {
                throw new ArgumentNullException(nameof(toEmail));
            }

            _logger.Debug($"EmailService.SendPlainMail ... ");

            var bodyBuilder = new BodyBuilder();
            // A null text leaves TextBody unset, so the message may carry only attachments.
            if (!(text is null))
            {
                bodyBuilder.TextBody = text;
            }

            AttachFiles(bodyBuilder, attatchedFiles);

            using (var email = new MimeMessage())
            {
                // MailboxAddress.Parse throws on a string it cannot read as an address, before any
                // connection is made.
                email.From.Add(MailboxAddress.Parse(fromEmail));
                email.To.Add(MailboxAddress.Parse(toEmail));

                if (!(subject is null))
                {
                    email.Subject = subject;
                }

                email.Body = bodyBuilder.ToMessageBody();

                return Send(email);
            }
        }

        /// <summary>
        /// Adds each path that is not blank and names an existing file; other entries are skipped
        /// silently.
        /// </summary>
        private void AttachFiles(BodyBuilder bodyBuilder, string[] attatchedFiles)
        {
            if (attatchedFiles is null)
            {
                return;
            }

            // An exception while adding a file is logged and swallowed: files after it are not
            // attached, files before it stay, and the mail is still sent.
            try
            {
                foreach (var file in attatchedFiles)
                {
                    if (!string.IsNullOrWhiteSpace(file) && File.Exists(file))
                    {
                        bodyBuilder.Attachments.Add(file);
                    }
                }
            }
            catch (Exception e)
            {
                _logger.Fatal("EmailService.AttachFiles", e);
            }
        }

        private string Send(MimeMessage email)
        {
            _logger.Debug($"EmailService.Send Server '{_SmtpSettings.Server}' Port '{_SmtpSettings.ServerPort}' ServerSecurity '{_SmtpSettings.ServerSecurity}' ... ");

            // A new client and connection are made for every message.
            using (var mailClient = new SmtpClient())
            {
                // Connect sits outside the try, so if it fails there is no Disconnect; the using
                // still disposes the client.
                mailClient.Connect(_SmtpSettings.Server, _SmtpSettings.ServerPort, _SmtpSettings.ServerSecurity);
                try
                {
                    mailClient.Authenticate(_SmtpSettings.ServerLogin, _SmtpSettings.ServerLoginPassword);

                    // Send returns the server's reply text, which is logged and passed back to
                    // SendPlainMail.
                    var response = mailClient.Send(email);
                    _logger.Debug($"EmailService.Send To '{email.To}' Result '{response}'");

                    return response;
                }
                finally
                {
                    // Runs even when authentication or sending throws, sending QUIT before the
                    // exception reaches the caller.
                    mailClient.Disconnect(true);
                }
            }
        }
    }
}
