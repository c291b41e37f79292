using RENBETIX.Extensions.DataHub.Abstracts;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using System;
using System.Collections.Generic;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    /// <summary>
    /// Keeps notification connections open to the DataHub services.
    /// </summary>
    public interface IDataHubNotificationService
    {
        /// <summary>
        /// Callbacks are keyed by string. SSL certificate validation can be turned off for these
        /// connections.
        /// </summary>
        System.Threading.Tasks.Task UpdateConnections(IEnumerable<string> dataHubServiceUrls, AuthPrincipalModel authPrincipalModel, string identityToken, Dictionary<string, Func<System.Threading.Tasks.Task>> notificationCallbacks, Dictionary<string, Func<DataHubEventNotificationModel, System.Threading.Tasks.Task>> eventNotificationCallbacks, bool disabledSslCertificateValidation);

        /// <summary>
        /// Stops all notification connections.
        /// </summary>
        void StopAllConnections();

        /// <summary>
        /// Returns the notification hub connection id for the provided datahub service url
        /// </summary>
        /// <param name="serviceUrl"></param>
        /// <returns></returns>
        string GetNotificationHubConnectionId(string serviceUrl);

        /// <summary>
        /// MonitorConnections
        /// </summary>
        void MonitorConnections();
    }
}
