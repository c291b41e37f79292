/*
 * Maintains one NotificationHubClient per DataHub service URL in a static list that every instance
 * shares. UpdateConnections reconciles that list against the URLs it receives. It stops clients
 * whose URL is blank or no longer listed. For each missing URL it creates a client, registers the
 * callbacks, starts it and joins its groups. GetNotificationHubConnectionId finds a client's
 * connection id by URL, MonitorConnections logs which clients report being connected, and
 * StopAllConnections stops every client and empties the list. Because the list is static, a
 * reconciliation done through one instance is what the lookup, monitoring and stopping methods of
 * every other instance see.
 */
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Base.Service.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers;

using RENBETIX.Extensions.DataHub.Abstracts;

using log4net;

using Notification.Client;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace LORVENIA.Base.Service.BusinessLayer.Services
{
    public class IdmDataHubNotificationService : IIdmDataHubNotificationService, IDataHubNotificationService
    {
        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);
        /// <summary>
        /// Shared across instances; UpdateConnections replaces it with a filtered copy and then
        /// appends to it, and StopAllConnections clears it.
        /// </summary>
        private static List<NotificationHubClient> _activeConnections = new List<NotificationHubClient>();

        private readonly IAuthenticationModelGetHandler _AuthenticationModelGetHandler;

        public IdmDataHubNotificationService(IAuthenticationModelGetHandler authenticationModelGetHandler)
        {
            _AuthenticationModelGetHandler = authenticationModelGetHandler ?? throw new ArgumentNullException(nameof(authenticationModelGetHandler));
        }

        /// <summary>
        /// async void, so callers cannot await or observe completion; the method returns to them at
        /// the first awaited Stop. Clients are stopped one after another, and a client whose Stop
        /// throws is logged while the loop moves on to the next one.
        /// </summary>
        public async void StopAllConnections()
        {
            if (_activeConnections == null)
            {
                return;
            }

            _logger.LORVENIAInfo("Closing all DataHub-NotificationHub connections ...");
            try
            {
                foreach (var activeConnection in _activeConnections)
                {
                    try
                    {
                        await activeConnection.Stop().ConfigureAwait(false);

                        _logger.LORVENIADebug("DataHub-NotificationHub connection stopped. Url '{0}'", activeConnection.GetServiceUrl());
                    }
                    catch (Exception ex)
                    {
                        _logger.LORVENIAError("DataHub-NotificationHub connection stop", ex);
                    }
                }

                // Clears after the loop, so clients whose Stop failed are dropped from the list as
                // well.
                _activeConnections.Clear();

                _logger.LORVENIAInfo("DataHub-NotificationHub connections stopped");
            }
            catch (Exception exIt)
            {
                _logger.LORVENIAError("DataHubNotificationService.StopAllConnections", exIt);
            }
        }
        /// <summary>
        /// dataHubServiceUrls is the wanted set of hubs; notificationCallbacks and
        /// eventNotificationCallbacks are keyed by the type names that also become group names
        /// below.
        /// </summary>
        public async Task UpdateConnections(IEnumerable<string> dataHubServiceUrls, AuthPrincipalModel authPrincipalModel, string identityToken,
                                            Dictionary<string, Func<Task>> notificationCallbacks, Dictionary<string, Func<DataHubEventNotificationModel, Task>> eventNotificationCallbacks,
                                            bool disabledSslCertificateValidation)
        {
            if (dataHubServiceUrls == null)
            {
                throw new ArgumentNullException(nameof(dataHubServiceUrls));
            }
            if (notificationCallbacks == null)
            {
                throw new ArgumentNullException(nameof(notificationCallbacks));
            }
            if (eventNotificationCallbacks == null)
            {
                throw new ArgumentNullException(nameof(eventNotificationCallbacks));
            }
            if (authPrincipalModel == null)
            {
                throw new ArgumentNullException(nameof(authPrincipalModel));
            }
            // MandantToken and identityToken are embedded in group names, so blank values are
            // refused before any connection is touched.
            if (string.IsNullOrWhiteSpace(authPrincipalModel.MandantToken))
            {
                throw new ArgumentNullException(nameof(authPrincipalModel.MandantToken));
            }
            if (string.IsNullOrWhiteSpace(identityToken))
            {
                throw new ArgumentNullException(nameof(identityToken));
            }

            string mandantToken = authPrincipalModel.MandantToken;

            // update active connections
            _logger.LORVENIATraceFormat("DataHubNotificationService.UpdateConnections _activeConnections '{0}' before ...", _activeConnections.Count.ToString());
            // Kept clients are collected in a new list rather than removed in place, because
            // removing from _activeConnections while iterating it would throw.
            List<NotificationHubClient> currentActiveConnections = new List<NotificationHubClient>();
            foreach (NotificationHubClient activeConnection in _activeConnections)
            {
                string connectionServiceUrl = activeConnection.GetServiceUrl();

                // A client without a service URL cannot be matched to any wanted URL, so it is
                // stopped and left out of the new list.
                if (string.IsNullOrWhiteSpace(connectionServiceUrl))
                {
                    _logger.LORVENIAError("DataHubNotificationService.UpdateConnections ServiceUrl for activeConnection null. ConnectionId '{0}' Type '{1}'", null, activeConnection?.GetConnectionId(), activeConnection?.GetType().ToString());
                    await activeConnection.Stop().ConfigureAwait(false);

                    continue;
                }

                if (!dataHubServiceUrls.Contains(connectionServiceUrl))
                {
                    // Service URL not in dataHubServices list: destroy old connection
                    _logger.LORVENIAInfo("Stopping DataHub-NotificationClient for Service {0} Id '{1}'. DataHub not assigned to Mandant '{2}' ...", connectionServiceUrl, activeConnection.GetConnectionId(), mandantToken);

                    await activeConnection.Stop().ConfigureAwait(false);

                    _logger.LORVENIAInfo("DataHub-NotificationClient for Service {0} Id '{1}' stopped. DataHub not assigned to Mandant '{2}'", activeConnection.GetServiceUrl(), activeConnection.GetConnectionId(), mandantToken);
                }
                else
                {
                    currentActiveConnections.Add(activeConnection);
                }
            }

            _activeConnections = currentActiveConnections;
            _logger.LORVENIATraceFormat("DataHubNotificationService.UpdateConnections _activeConnections '{0}'", _activeConnections.Count.ToString());

            // create new connections
            IEnumerable<string> activeServiceUrls = _activeConnections.Select(c => c.GetServiceUrl());
            // activeServiceUrls is a deferred query over the same list that new clients are
            // appended to, so each Contains also sees clients created earlier in this loop; a URL
            // listed twice gets only one client.
            foreach (string dataHubServiceUrl in dataHubServiceUrls)
            {
                if (string.IsNullOrWhiteSpace(dataHubServiceUrl))
                {
                    _logger.LORVENIAError("DataHubNotificationService.UpdateConnections DataHubServiceUrl null or empty.", null);
                    continue;
                }

                // check if service exists in active connections
                if (activeServiceUrls.Contains(dataHubServiceUrl))
                {
                    _logger.LORVENIATraceFormat("DataHubNotificationService.UpdateConnections Service '{0}' found in ActiveConnections ...", dataHubServiceUrl);
                    continue;
                }

                // service ist not in active connections: create new client
                try
                {
                    // The auth token is passed to the handler only for JWT principals; otherwise
                    // the handler is called with null.
                    string tonekn = null;
                    if (authPrincipalModel.IsJWT)
                        tonekn = authPrincipalModel.AuthToken;
                    // The client's own mandant token and key come from this model, while the group
                    // names below use the principal's MandantToken.
                    var authModel = _AuthenticationModelGetHandler.Get(tonekn);

                    _logger.LORVENIAInfo("Starting new DataHub-NotificationHubClient for Service {0} Mandant '{1}' ...", dataHubServiceUrl, authModel.MandantToken);

                    // A malformed URL makes new Uri throw, which the outer catch logs before the
                    // loop moves on to the next URL.
                    var notificationClient = new NotificationHubClient(new Uri(dataHubServiceUrl), authModel.MandantToken, authModel.Key, disabledSslCertificateValidation);

                    //register all notificationCallbacks / notificationType
                    if (notificationCallbacks != null)
                    {
                        foreach (var notification in notificationCallbacks)
                        {
                            // Entries with a null callback are logged and skipped instead of being
                            // registered.
                            if (notification.Key == null || notification.Value == null)
                            {
                                _logger.LORVENIAError("DataHubNotificationService.UpdateConnections NotificationCallback Key or Value null. '{0}'", null, notification.GetType().ToString());
                            }
                            else
                            {
                                notificationClient.RegisterNotificationCallback(notification.Key, notification.Value, 1000);
                                _logger.LORVENIATraceFormat("DataHubNotificationService.UpdateConnections RegisterNotificationCallback '{0}' for Service-Url {1}", notification.Key, dataHubServiceUrl);
                            }
                        }
                    }
                    else
                    {
                        _logger.LORVENIAWarn("DataHubNotificationService.UpdateConnections NotificationCallback null");
                    }

                    // register all eventNotificationCallbacks / eventNotificationType
                    if (eventNotificationCallbacks != null)
                    {
                        foreach (var eventNotification in eventNotificationCallbacks)
                        {
                            if (eventNotification.Key == null || eventNotification.Value == null)
                            {
                                _logger.LORVENIAError("DataHubNotificationService.UpdateConnections EventNotificationCallback Key or Value null. '{0}'", null, eventNotification.GetType().ToString());
                            }
                            else
                            {
                                notificationClient.RegisterNotificationCallback(eventNotification.Key, eventNotification.Value, 0);
                                _logger.LORVENIATraceFormat("DataHubNotificationService.UpdateConnections RegisterNotificationCallback '{0}' for Service-Url {1}", eventNotification.Key, dataHubServiceUrl);
                            }
                        }
                    }
                    else
                    {
                        _logger.LORVENIAWarn("DataHubNotificationService.UpdateConnections EventNotificationCallback null");
                    }

                    // Callbacks are all registered before Start, and groups are joined only after
                    // Start returns.
                    await notificationClient.Start().ConfigureAwait(false);

                    // If any JoinGroup fails, the started client is stopped and the error
                    // rethrown, so a partly joined client is never added to the list.
                    try
                    {
                        // join group for each notificationType
                        if (notificationCallbacks?.Keys != null)
                        {
                            foreach (var notificationType in notificationCallbacks.Keys)
                            {
                                if (string.IsNullOrWhiteSpace(notificationType))
                                {
                                    _logger.LORVENIAError("DataHubNotificationService.UpdateConnections join notificationType null or empty", null);
                                    continue;
                                }

                                // Notification groups are per identity: mandant "M1", type "Doc"
                                // and identity "U7" give "M1/Doc/U7".
                                string groupName = $"{mandantToken}/{notificationType}/{identityToken}";
                                await notificationClient.JoinGroup(groupName).ConfigureAwait(false);
                                _logger.LORVENIATraceFormat("DataHubNotificationService.UpdateConnections JoinGroup '{0}' for Service-Url {1}", groupName, dataHubServiceUrl);
                            }
                        }

                        // join group for each eventNotificationType
                        if (eventNotificationCallbacks != null)
                        {
                            foreach (var eventNotificationType in eventNotificationCallbacks.Keys)
                            {
                                if (string.IsNullOrWhiteSpace(eventNotificationType))
                                {
                                    _logger.LORVENIAError("DataHubNotificationService.UpdateConnections join EventNotificationType null or empty", null);
                                    continue;
                                }

                                // Event groups leave out the identity: mandant "M1" and event type
                                // "Evt" give "M1/Evt".
                                string groupName = mandantToken + '/' + eventNotificationType;
                                await notificationClient.JoinGroup(groupName).ConfigureAwait(false);
                                _logger.LORVENIATraceFormat("DataHubNotificationService.UpdateConnections JoinGroup '{0}' for Service-Url {1}", groupName, dataHubServiceUrl);
                            }
                        }

                        // Added only after Start and every JoinGroup succeeded; from here on the
                        // deferred URL query above includes this client.
                        _activeConnections.Add(notificationClient);
                        _logger.LORVENIAInfo("DataHub-NotificationHubClient started for Service {0} Mandant '{1}' ConnectionId '{2}'", dataHubServiceUrl, authModel.MandantToken, notificationClient.GetConnectionId());
                    }
                    catch (Exception)
                    {
                        await notificationClient.Stop().ConfigureAwait(false);
                        throw;
                    }
                }
                catch (Exception ex)
                {
                    // The exact-type comparison means a subclass of HttpRequestException falls
                    // through to the fatal log. A 404 is only warned about; every connect failure
                    // is logged and never leaves the method, so the remaining URLs are still
                    // tried.
                    if (ex.GetType() == typeof(HttpRequestException))
                    {
                        if (((HttpRequestException)ex).StatusCode == HttpStatusCode.NotFound)
                        {
                            _logger.Warn($"{ModelTextBaseService._Warn_Message_DataHub_UpdateRequired} Url '{dataHubServiceUrl}' HttpStatusCode='{(int)HttpStatusCode.NotFound}' DataHub-NotificationHub");
                            continue;
                        }
                    }

                    _logger.LORVENIAFatal("DataHub-NotificationHubClient failed to connect. Service {0}", ex, dataHubServiceUrl);
                }
            }
        }

        /// <summary>
        /// Returns null for blank input, for no matching client and for any exception, such as a
        /// client whose GetServiceUrl returns null inside the lookup. Matching here ignores case,
        /// unlike the ordinal matching in UpdateConnections.
        /// </summary>
        public string GetNotificationHubConnectionId(string serviceUrl)
        {
            if (_activeConnections == null)
            {
                _logger.LORVENIADebug("GetNotificationHubConnectionId _activeConnections null");
                return null;
            }
            if (string.IsNullOrWhiteSpace(serviceUrl))
            {
                _logger.LORVENIADebug("GetNotificationHubConnectionId serviceUrl null or empty");
                return null;
            }

            try
            {
                string notificationHubConnectionId = null;

                // When several clients share a URL, the first one in list order wins.
                var notificationHubClient = _activeConnections.FirstOrDefault(h => h.GetServiceUrl().Equals(serviceUrl, StringComparison.OrdinalIgnoreCase));
                if (notificationHubClient == null)
                {
                    _logger.LORVENIATraceFormat("GetNotificationHubConnectionId no NotificationHubClient found for ServiceUrl '{0}'", serviceUrl);
                    return null;
                }

                notificationHubConnectionId = notificationHubClient.GetConnectionId();

                _logger.LORVENIATraceFormat("GetNotificationHubConnectionId NotificationHubClient with ConnectionId '{0}' found for ServiceUrl '{1}'", notificationHubConnectionId, serviceUrl);

                return notificationHubConnectionId;
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("GetNotificationHubConnectionId", ex);
            }

            return null;
        }
        /// <summary>
        /// Only reports state: disconnected clients are logged with a warning but neither restarted
        /// nor removed, and connectionOK counts those reporting connected for the final summary.
        /// </summary>
        public void MonitorConnections()
        {
            if (_activeConnections == null)
            {
                return;
            }

            _logger.LORVENIATraceFormat("DataHubNotificationService.MonitorConnections _activeConnections '{0}' ...", _activeConnections.Count.ToString());
            int connectionOK = 0;

            foreach (var activeConnection in _activeConnections)
            {
                try
                {
                    _logger.LORVENIATraceFormat("DataHubNotificationService.MonitorConnections NotificationHubClient Url='{0}' ConnectionId='{1}' IsConnected='{2}'", activeConnection.GetServiceUrl(), activeConnection.GetConnectionId(), activeConnection.IsConnected());

                    if (activeConnection.IsConnected())
                    {
                        connectionOK++;
                        _logger.LORVENIADebug("NotificationHubClientV2 connected. Url='{0}' ConnectionId='{1}'", activeConnection.GetServiceUrl(), activeConnection.GetConnectionId());
                    }
                    else
                    {
                        _logger.LORVENIAWarn("NotificationHubClientV2 not connected. Url='{0}'", activeConnection.GetServiceUrl());
                    }
                }
                catch (Exception exIt)
                {
                    // Caught per client so one failing client does not stop the remaining ones
                    // from being checked.
                    _logger.LORVENIAError("DataHubNotificationService.MonitorConnections failed. Url='{0}'", exIt, activeConnection?.GetServiceUrl());
                }
            }

            _logger.LORVENIATraceFormat("DataHubNotificationService.MonitorConnections completed. _activeConnections '{0}' ConnectedConnections '{1}'", _activeConnections.Count.ToString(), connectionOK.ToString());
        }

    }
}
