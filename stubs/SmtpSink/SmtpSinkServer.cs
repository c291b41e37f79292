// Stand-in for the SMTP server that RENBETIX.Mail.Service (074) sends through: a local mail sink that takes AUTH
// (only the configured login), accepts every message and writes it, as received, to a folder as .eml files.
using System;
using System.Buffers;
using System.IO;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using SmtpServer;
using SmtpServer.Authentication;
using SmtpServer.Protocol;
using SmtpServer.Storage;

namespace SmtpSink
{
    public static class SmtpSinkServer
    {
        /// <summary>
        /// Listens on 127.0.0.1:port until the token is cancelled; the returned task ends with the server.
        /// </summary>
        public static Task RunAsync(int port, string login, string password, string mailFolder, CancellationToken cancellationToken)
        {
            Directory.CreateDirectory(mailFolder);
            var options = new SmtpServerOptionsBuilder()
                .ServerName("localhost")
                .Endpoint(endpoint => endpoint.Endpoint(new IPEndPoint(IPAddress.Loopback, port))
                    .AllowUnsecureAuthentication(true)
                    .AuthenticationRequired(true))
                .Build();
            var services = new SmtpServer.ComponentModel.ServiceProvider();
            services.Add(new DelegatingUserAuthenticator((user, secret) => user == login && secret == password));
            services.Add(new FolderMessageStore(mailFolder));
            return new SmtpServer.SmtpServer(options, services).StartAsync(cancellationToken);
        }

        private sealed class FolderMessageStore(string folder) : MessageStore
        {
            public override async Task<SmtpResponse> SaveAsync(ISessionContext context, IMessageTransaction transaction,
                ReadOnlySequence<byte> buffer, CancellationToken cancellationToken)
            {
                var name = $"{DateTime.UtcNow:yyyyMMddHHmmssfff}-{Guid.NewGuid():N}";
                await File.WriteAllBytesAsync(Path.Combine(folder, name + ".tmp"), buffer.ToArray(), cancellationToken);
                File.Move(Path.Combine(folder, name + ".tmp"), Path.Combine(folder, name + ".eml"));
                return SmtpResponse.Ok;
            }
        }
    }
}
