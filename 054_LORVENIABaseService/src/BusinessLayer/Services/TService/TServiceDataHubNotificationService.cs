/*
 * Keeps one notification hub client per DataHub service URL in a static list that every instance
 * of the service shares. UpdateConnections reconciles that list with a given URL set. It first
 * stops clients whose URL is blank or no longer wanted. Then, for each new URL, it builds a
 * client, registers the given callbacks, starts it, joins one group per callback key and only then
 * adds it to the list. GetNotificationHubConnectionId reads the list to find a connection id,
 * MonitorConnections only logs and counts connected clients, and StopAllConnections stops and
 * empties the list.
 */
using LORVENIA.Base.Service.Resources;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.TService;
using Notification.Client.TService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace LORVENIA.Base.Service.BusinessLayer.Services.TService;

public class TServiceDataHubNotificationService : ITServiceDataHubNotificationService, IDataHubNotificationService
{
    /// <summary>
    /// Static logger taken from the entry assembly's logger repository under the service logger
    /// name.
    /// </summary>
    private static readonly log4net.ILog _logger = log4net.LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

    /// <summary>
    /// Static, so every instance and every call sees the same clients. UpdateConnections replaces
    /// this list object and StopAllConnections clears it. A client is added only after it has
    /// started and joined all its groups.
    /// </summary>
    private static List<NotificationHubClient> _activeConnections = new List<NotificationHubClient>();

    public TServiceDataHubNotificationService()
    {
    }

    /// <summary>
    /// This blocks until every client has stopped, and its exceptions are logged, never reaching
    /// callers. A failure while stopping one client ends the loop, and the list is then not cleared.
    /// </summary>
    public void StopAllConnections()
    {
        // Only a null list returns early; an empty list still logs both messages.
        if (_activeConnections == null)
            return;

        _logger.LORVENIAInfo("Closing all TServiceDataHub-NotificationHub connections ..." );

        try
        {
            foreach (NotificationHubClient client in _activeConnections)
            {
                _logger.LORVENIAInfo("Stopping TServiceDataHub-NotificationClient for Service {0} Id '{1}'. DataHub not assigned to Mandant ...", client.GetServiceUrl(), client.GetConnectionId());
                client.Stop().GetAwaiter().GetResult();
            }

            _activeConnections.Clear();
            _logger.LORVENIAInfo("TServiceDataHub-NotificationHub connections stopped");
        }
        catch (Exception ex)
        {
            _logger.LORVENIAError("TServiceDataHubNotificationService.StopAllConnections", ex);
        }
    }

    /// <summary>
    /// Invalid arguments throw. A failure for one URL, whether in construction, start or group
    /// joining, is caught, logged and skipped, so the method completes even when no URL connects.
    /// eventNotificationCallbacks is declared nullable, but null is rejected.
    /// </summary>
    public async Task UpdateConnections(IEnumerable<string> dataHubServiceUrls,
                                        AuthPrincipalModel authPrincipalModel,
                                        string identityToken,
                                        Dictionary<string, Func<Task>> notificationCallbacks,
                                        Dictionary<string, Func<RENBETIX.Extensions.DataHub.Abstracts.DataHubEventNotificationModel, Task>>? eventNotificationCallbacks,
                                        bool disabledSslCertificateValidation)
    {
        if (dataHubServiceUrls == null)
            throw new ArgumentNullException("dataHubServiceUrls");

        if (notificationCallbacks == null)
            throw new ArgumentNullException("notificationCallbacks");

        if (eventNotificationCallbacks == null)
            throw new ArgumentNullException("eventNotificationCallbacks");

        if (authPrincipalModel == null)
            throw new ArgumentNullException("authPrincipalModel");

        if (String.IsNullOrWhiteSpace(authPrincipalModel.MandantToken))
            throw new ArgumentNullException("MandantToken");

        if (String.IsNullOrWhiteSpace(identityToken))
            throw new ArgumentNullException("identityToken");

        string mandantToken = authPrincipalModel.MandantToken;

        _logger.LORVENIATraceFormat("TServiceDataHubNotificationService.UpdateConnections _activeConnections '{0}' before ...", _activeConnections?.Count.ToString());

        // The first pass keeps only clients whose URL is still wanted. With clients for A and B
        // and input {B, C}, A is stopped, B is kept and C is connected in the second pass. This
        // Contains match is exact and case-sensitive, unlike the lookup in
        // GetNotificationHubConnectionId.
        List<NotificationHubClient> activeConnectionsNew = new List<NotificationHubClient>();
        foreach (NotificationHubClient activeConnection in _activeConnections)
        {
            string activeConnectionServiceUrl = activeConnection.GetServiceUrl();
            if (String.IsNullOrWhiteSpace(activeConnectionServiceUrl))
            {
                _logger.LORVENIAError("TServiceDataHubNotificationService.UpdateConnections ServiceUrl for activeConnection null. ConnectionId '{0}' Type '{1}'", null, activeConnection?.GetConnectionId(), activeConnection?.GetType().ToString());
                // An exception from Stop in this pass leaves the method before the list is
                // replaced, so the old list stays in place.
                await activeConnection.Stop().ConfigureAwait(false);
                continue;
            }

            if (!dataHubServiceUrls.Contains(activeConnectionServiceUrl))
            {
                await activeConnection.Stop().ConfigureAwait(false);
                _logger.LORVENIADebug("TServiceDataHubNotificationService.UpdateConnections Stopped Connection to DataHub-NotificationHub for Service {0} Id '{1}'", activeConnectionServiceUrl, activeConnection.GetConnectionId());
                continue;
            }
            
            activeConnectionsNew.Add(activeConnection);
        }
        // From here on the stopped clients are no longer referenced.
        _activeConnections = activeConnectionsNew;

        _logger.LORVENIATraceFormat("TServiceDataHubNotificationService.UpdateConnections _activeConnections '{0}'", _activeConnections.Count.ToString());

        // A deferred query over the current list object, so clients added later in this loop are
        // seen too. A URL listed twice in the input is therefore connected only once.
        IEnumerable<string> dataHubServiceUrlsDistinctInActiveConnections = _activeConnections.Select(c => c.GetServiceUrl());

        foreach (var dataHubUrl in dataHubServiceUrls)
        {
            if (String.IsNullOrWhiteSpace(dataHubUrl))
            {
                _logger.LORVENIAError("TServiceDataHubNotificationService.UpdateConnections DataHubServiceUrl null or empty." );
                continue;
            }

            if (dataHubServiceUrlsDistinctInActiveConnections.Contains(dataHubUrl))
            {
                _logger.LORVENIADebug("TServiceDataHubNotificationService.UpdateConnections Ignore Service {0}, already connected to NotificationHub", dataHubUrl);
                continue;
            }

            try
            {
                _logger.LORVENIAInfo("Starting new TServiceDataHub-NotificationHubClient for Service {0} ...", dataHubUrl);
                // Each new client carries the mandant token, the identity token and the
                // certificate flag given to this call.
                NotificationHubClient notificationHubClient = new NotificationHubClient(new Uri(dataHubUrl), authPrincipalModel.MandantToken, identityToken, disabledSslCertificateValidation);

                if (notificationCallbacks != null)
                {
                    // Every callback is registered on each new client before Start. Entries with a
                    // null key or value are logged and skipped.
                    using (IEnumerator<KeyValuePair<string, Func<Task>>> notificationCallbacksEnumerator = notificationCallbacks.GetEnumerator())
                    {
                        while (notificationCallbacksEnumerator.MoveNext())
                        {
                            var kv = notificationCallbacksEnumerator.Current;

                            if (kv.Key == null || kv.Value == null)
                            {
                                _logger.LORVENIAError("TServiceDataHubNotificationService.UpdateConnections NotificationCallback Key or Value null. '{0}'", null, kv.GetType().ToString());
                                continue;
                            }

                            notificationHubClient.RegisterNotificationCallback(kv.Key, kv.Value);
                            _logger.LORVENIATraceFormat("TServiceDataHubNotificationService.UpdateConnections RegisterNotificationCallback '{0}' for Service-Url {1}", kv.Key, dataHubUrl);
                        }
                    }
                }
                else
                {
                    _logger.LORVENIAWarn("TServiceDataHubNotificationService.UpdateConnections notificationCallbacks null");
                }

                if (eventNotificationCallbacks != null)
                {
                    using (IEnumerator<KeyValuePair<string, Func<RENBETIX.Extensions.DataHub.Abstracts.DataHubEventNotificationModel, Task>>> notificationCallbacksEnumerator = eventNotificationCallbacks.GetEnumerator())
                    {
                        while (notificationCallbacksEnumerator.MoveNext())
                        {
                            var kv = notificationCallbacksEnumerator.Current;
                            if (kv.Key == null || kv.Value == null)
                            {
                                _logger.LORVENIAError("TServiceDataHubNotificationService.UpdateConnections EventNotificationCallback Key or Value null. '{0}'", null, kv.GetType().ToString());
                                continue;
                            }

                            // Event callbacks use the generic overload, so the payload is handed
                            // over as a DataHubEventNotificationModel.
                            notificationHubClient.RegisterNotificationCallback<RENBETIX.Extensions.DataHub.Abstracts.DataHubEventNotificationModel>(kv.Key, kv.Value);
                            _logger.LORVENIATraceFormat("TServiceDataHubNotificationService.UpdateConnections RegisterEventNotificationCallback '{0}' for Service-Url {1}", kv.Key, dataHubUrl);
                        }
                    }
                }
                else
                {
                    _logger.LORVENIAWarn("TServiceDataHubNotificationService.UpdateConnections EventNotificationCallback null");
                }


                // All callbacks are registered before Start, and groups are joined only after it.
                await notificationHubClient.Start().ConfigureAwait(false);

                // If any join fails, the started client is stopped and the error is rethrown to
                // the outer handler. A half-joined client is therefore never added to the list.
                try
                {
                    var types = notificationCallbacks?.Keys;

                    // Join Groups: MandantToken/NotificationType/IdentityToken
                    if (types != null)
                    {
                        foreach (var notificationType in types)
                        {
                            if (String.IsNullOrWhiteSpace(notificationType))
                            {
                                _logger.LORVENIAError("TServiceDataHubNotificationService.UpdateConnections join notificationType null or empty");
                                continue;
                            }

                            // A per-identity group: mandant m1, type Orders and identity id7 give
                            // "m1/Orders/id7". Blank keys are skipped here, although their
                            // callbacks were still registered above.
                            var groupName = $"{mandantToken}/{notificationType}/{identityToken}";
                            await notificationHubClient.JoinGroup(groupName).ConfigureAwait(false);
                            _logger.LORVENIATraceFormat("TServiceDataHubNotificationService.UpdateConnections JoinGroup '{0}' for Service-Url {1}", groupName, dataHubUrl);
                        }
                    }

                    var eventTypes = eventNotificationCallbacks?.Keys;

                    // Join Groups: MandantToken/EventNotificationType
                    if (eventTypes != null)
                    {
                        foreach (var eventNotificationType in eventTypes)
                        {
                            if (String.IsNullOrWhiteSpace(eventNotificationType))
                            {
                                _logger.LORVENIAError("TServiceDataHubNotificationService.UpdateConnections join eventNotificationType null or empty");
                                continue;
                            }

                            // Event groups leave out the identity, so every identity of the
                            // mandant shares them. For example, m1 with event type Created gives
                            // "m1/Created".
                            var groupName = $"{mandantToken}/{eventNotificationType}";
                            await notificationHubClient.JoinGroup(groupName).ConfigureAwait(false);
                            _logger.LORVENIATraceFormat("TServiceDataHubNotificationService.UpdateConnections JoinGroup '{0}' for Service-Url {1}", groupName, dataHubUrl);
                        }
                    }

                    _activeConnections.Add(notificationHubClient);
                    _logger.LORVENIAInfo("TServiceDataHub-NotificationHubClient started for Service {0} ConnectionId '{1}'", dataHubUrl, notificationHubClient.GetConnectionId());
                }
                catch (Exception)
                {
                    await notificationHubClient.Stop().ConfigureAwait(false);
                    throw;
                }
            }
            catch (Exception ex)
            {
                // An exact type match, so only an HttpRequestException itself, not a derived type,
                // reaches the 404 check. A 404 logs a warning and moves on to the next URL. Every
                // other failure is logged as fatal, and the loop also continues.
                if (ex.GetType() == typeof(System.Net.Http.HttpRequestException))
                {
                    var ex2 = (System.Net.Http.HttpRequestException)ex;
                    if (ex2.StatusCode == System.Net.HttpStatusCode.NotFound)
                    {
                        _logger.Warn($"{ModelTextBaseService._Warn_Message_DataHub_UpdateRequired} Url '{dataHubUrl}' HttpStatusCode='{(int)System.Net.HttpStatusCode.NotFound}' DataHub-NotificationHub");
                        continue;
                    }
                }

                _logger.LORVENIAFatal("TServiceDataHub-NotificationHubClient failed to connect to service {0}", ex, dataHubUrl);
            }
        }
    }

    /// <summary>
    /// Returns the connection id of the first client whose URL equals serviceUrl ignoring case. It
    /// returns null when the input is blank, no client matches or the lookup throws.
    /// </summary>
    public string GetNotificationHubConnectionId(string serviceUrl)
    {
        if (_activeConnections == null)
        {
            _logger.LORVENIADebug("GetNotificationHubConnectionId _activeConnections null");
            return null;
        }

        if (String.IsNullOrWhiteSpace(serviceUrl))
        {
            _logger.LORVENIADebug("GetNotificationHubConnectionId serviceUrl null or empty");
            return null;
        }

        try
        {
            string result = null;
            var activeConnection = _activeConnections.FirstOrDefault(h => h.GetServiceUrl().Equals(serviceUrl, StringComparison.OrdinalIgnoreCase));
            if (activeConnection == null)
            {
                _logger.LORVENIATraceFormat("GetNotificationHubConnectionId no NotificationHubClient found for ServiceUrl '{0}'", serviceUrl);
                return null;
            }

            result = activeConnection.GetConnectionId();

            _logger.LORVENIATraceFormat("GetNotificationHubConnectionId NotificationHubClient with ConnectionId '{0}' found for ServiceUrl '{1}'", result, serviceUrl);
            return result;
        }
        catch (Exception ex)
        {
            _logger.LORVENIAFatal("GetNotificationHubConnectionId", ex);
        }
        return null;
    }

    /// <summary>
    /// Reports state only: disconnected clients stay in the list and nothing reconnects them. A
    /// failure reading one client is logged, and the loop goes on with the next.
    /// </summary>
    public void MonitorConnections()
    {
        if (_activeConnections == null)
            return;

        _logger.LORVENIATraceFormat("TServiceDataHubNotificationService.MonitorConnections _activeConnections '{0}' ...", _activeConnections.Count.ToString());

        // Counts clients that report IsConnected. With three clients of which one is down, the
        // final trace shows 3 active and 2 connected.
        int connected = 0;
        foreach (var c in _activeConnections)
        {
            try
            {
                _logger.LORVENIATraceFormat("TServiceDataHubNotificationService.MonitorConnections NotificationHubClient Url='{0}' ConnectionId='{1}' IsConnected='{2}'", c.GetServiceUrl(), c.GetConnectionId(), c.IsConnected());

                if (c.IsConnected())
                {
                    connected += 1;

                    _logger.LORVENIADebug("NotificationHubClientV2 connected. Url='{0}' ConnectionId='{1}'", c.GetServiceUrl(), c.GetConnectionId());
                    continue;
                }

                _logger.LORVENIAWarn("NotificationHubClientV2 not connected. Url='{0}'", c.GetServiceUrl());
                continue;
            }
            catch (Exception ex)
            {
                _logger.LORVENIAError("TServiceDataHubNotificationService.MonitorConnections failed. Url='{0}'", ex, c?.GetServiceUrl());
            }
        }

        _logger.LORVENIATraceFormat("TServiceDataHubNotificationService.MonitorConnections completed. _activeConnections '{0}' ConnectedConnections '{1}'", _activeConnections.Count.ToString(), connected.ToString());
        return;
    }
}
