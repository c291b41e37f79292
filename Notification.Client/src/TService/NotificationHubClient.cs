using System;

namespace Notification.Client.TService
{
    /// <summary>
    /// Notification hub client of a TService DataHub: the same hub, proven by the device's
    /// identity token instead of the mandant key.
    /// </summary>
    public class NotificationHubClient : Notification.Client.NotificationHubClient
    {
        public NotificationHubClient(Uri serviceUrl, string mandantToken, string identityToken, bool disabledSslCertificateValidation)
            : base(serviceUrl, mandantToken, identityToken, disabledSslCertificateValidation)
        {
        }
    }
}
