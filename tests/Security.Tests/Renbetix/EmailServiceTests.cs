/*
 * Runs the mail service against a local SMTP sink and checks what arrives and what is refused.
 * Each test builds an in-memory `SmtpSettings` section, calls `Setup` with it, then
 * `SendTextMail`. The sink writes every accepted mail as an .eml file into a temp folder, and the
 * assertions read that folder back. The second test covers settings and arguments that `Setup` and
 * `SendTextMail` reject before any mail is sent.
 */
using System.Net;
using System.Net.Sockets;
using Microsoft.Extensions.Configuration;
using MimeKit;
using RENBETIX.Mail.Service.Services;
using SmtpSink;

namespace Security.Tests.Renbetix
{
    public class EmailServiceTests
    {
        /// <summary>
        /// Builds only the `SmtpSettings` section, the part `Setup` receives. The default password
        /// matches the one the sink is started with, so `password: "wrong"` is the one way to make
        /// sign-in fail.
        /// </summary>
        private static IConfigurationSection Settings(int port, string password = "secret", string security = "None") =>
            new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string>
            {
                ["SmtpSettings:Server"] = "127.0.0.1",
                ["SmtpSettings:ServerPort"] = port.ToString(),
                ["SmtpSettings:ServerSecurity"] = security,
                ["SmtpSettings:ServerLogin"] = "device",
                ["SmtpSettings:ServerLoginPassword"] = password
            }).Build().GetSection("SmtpSettings");

        /// <summary>
        /// Binding to port 0 makes the OS pick an unused port. The listener is stopped at once so
        /// the sink can bind the same number.
        /// </summary>
        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public async Task TextMailWithAttachmentReachesTheSmtpServer()
        {
            var folder = Directory.CreateTempSubdirectory("smtpsink").FullName;
            var attachment = Path.Combine(folder, "report.log");
            File.WriteAllText(attachment, "error report");
            var port = FreePort();
            using var stop = new CancellationTokenSource();
            // The sink accepts only this login and password and stores each accepted mail under
            // the "mails" subfolder. It runs until the token is cancelled.
            var sink = SmtpSinkServer.RunAsync(port, "device", "secret", Path.Combine(folder, "mails"), stop.Token);
            try
            {
                var service = new EmailService();
                service.Setup(Settings(port));

                // The second attachment path does not exist. The single attachment asserted below
                // shows that a missing file is left out and the mail is still sent.
                service.SendTextMail("device@example.org", "support@example.org", "Fehlerbericht", "see attachment",
                    new[] { attachment, Path.Combine(folder, "missing.log") });

                // `Assert.Single` fails on zero or several files, so exactly one mail must have
                // been stored.
                var mail = MimeMessage.Load(Assert.Single(Directory.GetFiles(Path.Combine(folder, "mails"), "*.eml")));
                Assert.Equal("Fehlerbericht", mail.Subject);
                Assert.Equal("support@example.org", mail.To.Mailboxes.Single().Address);
                // Trimmed because the text part can carry trailing line breaks.
                Assert.Equal("see attachment", mail.TextBody.Trim());
                var part = (MimePart)Assert.Single(mail.Attachments);
                Assert.Equal("report.log", part.FileName);
                using var content = new MemoryStream();
                // `DecodeTo` undoes the transfer encoding, so the comparison is on the original
                // file bytes.
                part.Content.DecodeTo(content);
                Assert.Equal("error report", System.Text.Encoding.UTF8.GetString(content.ToArray()));

                service.Setup(Settings(port, password: "wrong"));
                Assert.ThrowsAny<Exception>(() => service.SendTextMail("device@example.org", "support@example.org"));
                // The count is still one, so the failed sign-in stored nothing.
                Assert.Single(Directory.GetFiles(Path.Combine(folder, "mails"), "*.eml"));
            }
            finally
            {
                stop.Cancel();
                // Waits at most 5 s for the sink to shut down, so a sink that does not stop cannot
                // hang the test.
                await Task.WhenAny(sink, Task.Delay(5000));
            }
        }

        [Fact]
        public void SetupRefusesIncompleteSettings()
        {
            var service = new EmailService();
            var noLogin = Settings(25);
            // Setting a key to null removes it from the section.
            noLogin["ServerLogin"] = null;
            Assert.Equal("ServerLogin", Assert.Throws<ArgumentNullException>(() => service.Setup(noLogin)).ParamName);
            var badPort = Settings(25);
            // A port that is not a number is reported as `ArgumentNullException`, not as a format
            // error, and it names the key.
            badPort["ServerPort"] = "x";
            Assert.Equal("ServerPort", Assert.Throws<ArgumentNullException>(() => service.Setup(badPort)).ParamName);
            // An unknown security value fails with `InvalidCastException`.
            Assert.Throws<InvalidCastException>(() => service.Setup(Settings(25, security: "99")));
            Assert.Throws<ArgumentNullException>(() => service.SendTextMail("", "support@example.org"));
        }
    }
}
