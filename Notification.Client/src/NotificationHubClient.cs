using System;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.AspNetCore.SignalR.Client;

namespace Notification.Client
{
    /// <summary>
    /// Client of a DataHub's notification hub (ASP.NET Core SignalR at "{service}/notificationhub").
    /// The hub calls a method named after the notification type: without arguments for plain
    /// notifications, with the event model for event notifications. Groups name what the client
    /// listens to ("{mandant}/{type}[/{identity}]").
    /// </summary>
    public class NotificationHubClient
    {
        public const string HubPath = "notificationhub";

        private readonly Uri _ServiceUrl;
        private readonly HubConnection _Connection;

        /// <param name="serviceUrl">DataHub service address.</param>
        /// <param name="mandantToken">Mandant the client belongs to.</param>
        /// <param name="key">Key that proves the client (sent with the mandant on connect).</param>
        /// <param name="disabledSslCertificateValidation">Accept any server certificate.</param>
        public NotificationHubClient(Uri serviceUrl, string mandantToken, string key, bool disabledSslCertificateValidation)
        {
            _ServiceUrl = serviceUrl ?? throw new ArgumentNullException(nameof(serviceUrl));

            var hubUrl = new Uri(serviceUrl.GetLeftPart(UriPartial.Path).TrimEnd('/') + "/" + HubPath);
            _Connection = new HubConnectionBuilder()
                .WithUrl(hubUrl, options =>
                {
                    options.Headers["MandantToken"] = mandantToken ?? string.Empty;
                    options.Headers["Key"] = key ?? string.Empty;
                    if (disabledSslCertificateValidation)
                    {
                        options.HttpMessageHandlerFactory = handler =>
                        {
                            if (handler is HttpClientHandler clientHandler)
                            {
                                clientHandler.ServerCertificateCustomValidationCallback = HttpClientHandler.DangerousAcceptAnyServerCertificateValidator;
                            }
                            return handler;
                        };
                        options.WebSocketConfiguration = socket => socket.RemoteCertificateValidationCallback = (_, _, _, _) => true;
                    }
                })
                .WithAutomaticReconnect()
                .Build();
        }

        /// <summary>
        /// Calls the callback when the hub reports the notification type, after the given delay.
        /// </summary>
        public void RegisterNotificationCallback(string notificationType, Func<Task> callback, int delayMilliseconds = 0)
        {
            _Connection.On(notificationType, async () =>
            {
                if (delayMilliseconds > 0)
                {
                    await Task.Delay(delayMilliseconds).ConfigureAwait(false);
                }
                await callback().ConfigureAwait(false);
            });
        }

        /// <summary>
        /// Calls the callback with the notification's model when the hub reports the type, after
        /// the given delay.
        /// </summary>
        public void RegisterNotificationCallback<T>(string notificationType, Func<T, Task> callback, int delayMilliseconds = 0)
        {
            _Connection.On<T>(notificationType, async model =>
            {
                if (delayMilliseconds > 0)
                {
                    await Task.Delay(delayMilliseconds).ConfigureAwait(false);
                }
                await callback(model).ConfigureAwait(false);
            });
        }

        public Task Start() => _Connection.StartAsync();

        public Task Stop() => _Connection.StopAsync();

        public Task JoinGroup(string groupName) => _Connection.InvokeAsync("JoinGroup", groupName);

        public string GetConnectionId() => _Connection.ConnectionId;

        /// <summary>The service address as it was given.</summary>
        public string GetServiceUrl() => _ServiceUrl.OriginalString;

        public bool IsConnected() => _Connection.State == HubConnectionState.Connected;
    }
}
