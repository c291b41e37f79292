// Stand-in device registration server: HTTPS on loopback. When the setting DeviceRegistration:HttpsPort is given,
// the host also listens on https://localhost:{port} with the TLS certificate of the registration CA. Only that
// certificate goes out in the handshake (the CA is its self-signed root, which TLS leaves out), so a device's
// chain holds the CA only when it trusts it: devices pin the TLS certificate's key. The host's own
// http://127.0.0.1:{Port} stays.
// ASP.NET Core runs the hosting startups of the application's own assembly when it builds the host.

using System.Net;
using CloudServices.DeviceRegistration;

[assembly: HostingStartup(typeof(RegistrationHttps))]

namespace CloudServices.DeviceRegistration
{
    public class RegistrationHttps : IHostingStartup
    {
        public void Configure(IWebHostBuilder builder) => builder.ConfigureKestrel((context, options) =>
        {
            var httpsPort = context.Configuration.GetValue<int?>("DeviceRegistration:HttpsPort");
            if (httpsPort == null)
                return;
            // Endpoints set here replace the host's URL setting, so its http endpoint is listed again, first.
            options.Listen(IPAddress.Loopback, context.Configuration.GetValue("Port", 5080));
            options.ListenLocalhost(httpsPort.Value, listen => listen.UseHttps(RegistrationState.ServerCertificate));
        });
    }
}
