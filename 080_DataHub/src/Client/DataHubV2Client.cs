/*
 * Wraps the generated DataHub V2 API client so callers can read and send messages and events,
 * query statistics, fetch single entries and trigger store cleanup. Most public methods check
 * their required string arguments and throw ArgumentNullException on null or whitespace. They then
 * convert any DateTime filters to UTC, pack the arguments into a request object and make one API
 * client call. The legacy methods share a single API client built once in the constructor. The V3
 * methods instead build a new API client per call from the shared HttpClient and a base URL the
 * caller supplies. Several sync, async, V2 and V3 variants funnel into shared private Internal
 * methods, so their checks and request shapes stay identical.
 */
using RENBETIX.Extensions.ClientCore.Extensions;
using DataHub.Client.Interfaces;
using DataHub.Service.NSwag;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace DataHub.Client
{
    /// <summary>
    /// Two fields make up all instance state: one long-lived API client, and the HttpClient from
    /// which the V3 methods build per-call clients.
    /// </summary>
    public class DataHubV2Client
    {
        #region fields

        /// <summary>
        /// Created in both constructors and readonly, so it is non-null after construction.
        /// GetEvents, the statistics, GetBy and cleanup methods, and every non-V3 message and event
        /// method send through it, with the base URL fixed at construction.
        /// </summary>
        [Obsolete]
        private readonly DataHubV2ApiClient _DataHubV2ApiClient;

        /// <summary>
        /// Shared by the instance API client and by every client CreateApiClient builds, so all
        /// requests, whatever base URL they target, go through this one HttpClient instance.
        /// </summary>
        private readonly HttpClient _HttpClient;

        #endregion

        #region ctor

        /// <summary>
        /// This is the suggested constructor, all other constructors are obsolete
        /// </summary>
        /// <param name="httpClient">
        /// A typed http client created from DataHub Service Http Client builder
        /// </param>
        /// <param name="serviceProvider">the service provider</param>
        /// <exception cref="ArgumentException">If null</exception>
        [ActivatorUtilitiesConstructor]
        public DataHubV2Client(HttpClient httpClient, IServiceProvider serviceProvider)
        {
            // Both arguments are checked before CustomizeHttpClient runs, so a null never reaches
            // that extension method.
            if (httpClient == null)
            {
                throw new ArgumentNullException(nameof(httpClient));
            }

            if (serviceProvider == null)
            {
                throw new ArgumentNullException(nameof(serviceProvider));
            }

            //NOTE: USE the helper to cuztomize the run time http pipeline behaviors
            serviceProvider.CustomizeHttpClient<DataHubV2Client, IDataHubServiceHttpClientBuilder>(httpClient);

            // Stored after the customization call, so this is the same instance that call
            // received, and every V3 client built later shares it.
            this._HttpClient = httpClient;

            // BaseAddress may be unset, in which case BaseUrl becomes null. Uri.ToString keeps any
            // trailing slash here, whereas CreateApiClient trims trailing slashes from the URLs it
            // gets. No token is set on this client, unlike in the obsolete constructor.
            this._DataHubV2ApiClient = new DataHubV2ApiClient(httpClient)
            {
                BaseUrl = httpClient.BaseAddress?.ToString()
            };
        }

        /// <summary>
        /// Obsolete, use constructor with <see cref="HttpClient"/>
        /// </summary>
        /// <param name="connectionDataHubService"></param>
        /// <param name="httpClient"></param>
        /// <param name="authenticationToken"></param>
        /// <param name="isJWT"></param>
        [Obsolete("Use Constructor with HttpClient instead")]
        public DataHubV2Client(Uri connectionDataHubService, HttpClient httpClient, string authenticationToken, bool isJWT)
        {
            // Only the service URI and the token are checked here; httpClient is stored and handed
            // to the API client as given. A whitespace-only token is rejected like a null one.
            if (connectionDataHubService == null)
            {
                throw new ArgumentNullException(nameof(connectionDataHubService));
            }

            if (string.IsNullOrWhiteSpace(authenticationToken))
            {
                throw new ArgumentNullException(nameof(authenticationToken));
            }

            // The V3 methods build their API clients from this HttpClient, so it is kept here too.
            this._HttpClient = httpClient;

            // Token, JWT flag and base URL are fixed on this one API client. Clients from
            // CreateApiClient get neither AuthenticationToken nor IsJwt, so the V3 methods do not
            // carry the values given to this constructor.
            _DataHubV2ApiClient = new DataHubV2ApiClient(httpClient)
            {
                AuthenticationToken = authenticationToken,
                IsJwt = isJWT,
                BaseUrl = connectionDataHubService.ToString()
            };
        }

        #endregion

        #region Get Messages

        /// <summary>
        /// Obsolete, use <see cref="GetMessagesV3"/> instead
        /// </summary>
        /// <param name="fromIdentityToken"></param>
        /// <param name="messageType"></param>
        /// <param name="messageFrom"></param>
        /// <param name="mandantToken"></param>
        /// <param name="latestOnly"></param>
        /// <param name="zeitspanneVon"></param>
        /// <param name="zeitspanneBis"></param>
        /// <returns></returns>
        [Obsolete("Use GetMessagesV3")]
        public List<DataModel> GetMessages(string fromIdentityToken, string messageType, DateTime? messageFrom = null, string mandantToken = null, bool? latestOnly = false, DateTime? zeitspanneVon = null, DateTime? zeitspanneBis = null)
        {
            // Delegates with the instance client, so the request goes to the base URL chosen at
            // construction; all validation and UTC conversion happen in InternalGetMessages.
            return InternalGetMessages(_DataHubV2ApiClient, fromIdentityToken, messageType, messageFrom: messageFrom, mandantToken: mandantToken, latestOnly: latestOnly, zeitspanneVon: zeitspanneVon, zeitspanneBis: zeitspanneBis);
        }

        /// <summary>
        /// Retrieve messages from DataHub
        /// </summary>
        /// <param name="dataHubBaseUrl"></param>
        /// <param name="fromIdentityToken"></param>
        /// <param name="messageType"></param>
        /// <param name="messageFrom"></param>
        /// <param name="mandantToken"></param>
        /// <param name="latestOnly"></param>
        /// <param name="zeitspanneVon"></param>
        /// <param name="zeitspanneBis"></param>
        /// <returns></returns>
        public List<DataModel> GetMessagesV3(string dataHubBaseUrl, string fromIdentityToken, string messageType, DateTime? messageFrom = null, string mandantToken = null, bool? latestOnly = false, DateTime? zeitspanneVon = null, DateTime? zeitspanneBis = null)
        {
            // This check runs before CreateApiClient, which repeats it, so a blank URL fails here
            // before any client is built.
            if (string.IsNullOrWhiteSpace(dataHubBaseUrl))
            {
                throw new ArgumentNullException(nameof(dataHubBaseUrl));
            }

            // A fresh API client per call lets the base URL differ from call to call on one
            // instance, while the HttpClient stays shared.
            var client = CreateApiClient(dataHubBaseUrl);
            return InternalGetMessages(client, fromIdentityToken, messageType, messageFrom: messageFrom, mandantToken: mandantToken, latestOnly: latestOnly, zeitspanneVon: zeitspanneVon, zeitspanneBis: zeitspanneBis);
        }

        /// <summary>
        /// Synchronous twin of InternalGetMessagesAsync with identical checks and request shape. A
        /// change to one needs the same change to the other, or the sync and async paths will send
        /// different requests.
        /// </summary>
        private List<DataModel> InternalGetMessages(DataHubV2ApiClient dataHubV2ApiClient, string fromIdentityToken, string messageType, DateTime? messageFrom = null, string mandantToken = null, bool? latestOnly = false, DateTime? zeitspanneVon = null, DateTime? zeitspanneBis = null)
        {
            if (dataHubV2ApiClient == null)
            {
                throw new ArgumentNullException(nameof(dataHubV2ApiClient));
            }

            // fromIdentityToken and messageType are required. mandantToken and the three dates are
            // optional and sent as null when not supplied; latestOnly defaults to false but a
            // caller may still pass null.
            if (string.IsNullOrWhiteSpace(fromIdentityToken))
            {
                throw new ArgumentNullException(nameof(fromIdentityToken));
            }

            if (string.IsNullOrWhiteSpace(messageType))
            {
                throw new ArgumentNullException(nameof(messageType));
            }

            // ToUniversalTime treats Local and Unspecified kinds as local time and leaves Utc
            // unchanged. So 10:00 local on a machine at UTC+2 is sent as 08:00 UTC, and a value
            // already marked Utc is not shifted again.
            if (messageFrom.HasValue)
            {
                messageFrom = messageFrom.Value.ToUniversalTime();
            }
            if (zeitspanneVon.HasValue)
            {
                zeitspanneVon = zeitspanneVon.Value.ToUniversalTime();
            }
            if (zeitspanneBis.HasValue)
            {
                zeitspanneBis = zeitspanneBis.Value.ToUniversalTime();
            }

            // Every argument maps one-to-one onto the request; no defaults are added here beyond
            // those in the method signature.
            var param = new DataHubV2RequestGetMessages
            {
                FromIdentityToken = fromIdentityToken,
                MessageType = messageType,
                MessageFrom = messageFrom,
                MandantToken = mandantToken,
                LatestOnly = latestOnly,
                ZeitspanneVon = zeitspanneVon,
                ZeitspanneBis = zeitspanneBis
            };

            var res = dataHubV2ApiClient.GetMessages(param);

            // The response collection is copied into a new List, so the caller gets a list it can
            // modify independently of the API client's result.
            return res.ToList();
        }

        /// <summary>
        /// Obsolete, use <see cref="GetMessagesV3Async"/> instead
        /// </summary>
        /// <param name="fromIdentityToken"></param>
        /// <param name="messageType"></param>
        /// <param name="messageFrom"></param>
        /// <param name="mandantToken"></param>
        /// <param name="latestOnly"></param>
        /// <param name="zeitspanneVon"></param>
        /// <param name="zeitspanneBis"></param>
        /// <returns></returns>
        [Obsolete("Use GetMessagesV3Async")]
        public async Task<List<DataModel>> GetMessagesAsync(string fromIdentityToken, string messageType, DateTime? messageFrom = null, string mandantToken = null, bool? latestOnly = false, DateTime? zeitspanneVon = null, DateTime? zeitspanneBis = null)
        {
            // Awaits InternalGetMessagesAsync with the instance client. ConfigureAwait(false)
            // avoids resuming on the caller's synchronization context, here and at every other
            // await in this class.
            return await InternalGetMessagesAsync(_DataHubV2ApiClient, fromIdentityToken, messageType, messageFrom: messageFrom, mandantToken: mandantToken, latestOnly: latestOnly, zeitspanneVon: zeitspanneVon, zeitspanneBis: zeitspanneBis).ConfigureAwait(false);
        }

        /// <summary>
        /// Retrieve messages from DataHub
        /// </summary>
        /// <param name="dataHubBaseUrl"></param>
        /// <param name="fromIdentityToken"></param>
        /// <param name="messageType"></param>
        /// <param name="messageFrom"></param>
        /// <param name="mandantToken"></param>
        /// <param name="latestOnly"></param>
        /// <param name="zeitspanneVon"></param>
        /// <param name="zeitspanneBis"></param>
        /// <returns></returns>
        public async Task<List<DataModel>> GetMessagesV3Async(string dataHubBaseUrl, string fromIdentityToken, string messageType, DateTime? messageFrom = null, string mandantToken = null, bool? latestOnly = false, DateTime? zeitspanneVon = null, DateTime? zeitspanneBis = null)
        {
            // Same blank-URL guard as GetMessagesV3. Because this is an async method, the
            // exception is stored in the returned task rather than thrown at the call site.
            if(string.IsNullOrWhiteSpace(dataHubBaseUrl))
            {
                throw new ArgumentNullException(nameof(dataHubBaseUrl));
            }

            // Per-call client as in GetMessagesV3, so the trailing-slash trimming in
            // CreateApiClient applies to this URL too.
            var client = CreateApiClient(dataHubBaseUrl);
            return await InternalGetMessagesAsync(client, fromIdentityToken, messageType, messageFrom: messageFrom, mandantToken: mandantToken, latestOnly: latestOnly, zeitspanneVon: zeitspanneVon, zeitspanneBis: zeitspanneBis).ConfigureAwait(false);
        }

        /// <summary>
        /// Same checks and UTC conversion as InternalGetMessages; only the final API call is
        /// awaited, and any ArgumentNullException from the checks ends up in the returned task.
        /// </summary>
        private async Task<List<DataModel>> InternalGetMessagesAsync(DataHubV2ApiClient dataHubV2ApiClient,  string fromIdentityToken, string messageType, DateTime? messageFrom = null, string mandantToken = null, bool? latestOnly = false, DateTime? zeitspanneVon = null, DateTime? zeitspanneBis = null)
        {
            if (dataHubV2ApiClient == null)
            {
                throw new ArgumentNullException(nameof(dataHubV2ApiClient));
            }

            if (string.IsNullOrWhiteSpace(fromIdentityToken))
            {
                throw new ArgumentNullException(nameof(fromIdentityToken));
            }

            if (string.IsNullOrWhiteSpace(messageType))
            {
                throw new ArgumentNullException(nameof(messageType));
            }

            // Each date is converted only when present, so null filters stay null in the request,
            // exactly as in the synchronous path.
            if (messageFrom.HasValue)
            {
                messageFrom = messageFrom.Value.ToUniversalTime();
            }
            if (zeitspanneVon.HasValue)
            {
                zeitspanneVon = zeitspanneVon.Value.ToUniversalTime();
            }
            if (zeitspanneBis.HasValue)
            {
                zeitspanneBis = zeitspanneBis.Value.ToUniversalTime();
            }

            var param = new DataHubV2RequestGetMessages
            {
                FromIdentityToken = fromIdentityToken,
                MessageType = messageType,
                MessageFrom = messageFrom,
                MandantToken = mandantToken,
                LatestOnly = latestOnly,
                ZeitspanneVon = zeitspanneVon,
                ZeitspanneBis = zeitspanneBis
            };

            var res = await dataHubV2ApiClient.GetMessagesAsync(param).ConfigureAwait(false);

            // As in the synchronous path, the awaited result is copied into a new List before it
            // is returned.
            return res.ToList();
        }
        #endregion

        #region Send Messages

        /// <summary>
        /// Obsolete, use <see cref="SendMessagesV3"/> instead
        /// </summary>
        /// <param name="toIdentityToken"></param>
        /// <param name="messageType"></param>
        /// <param name="messageData"></param>
        /// <param name="mandantToken"></param>
        [Obsolete("Use SendMessagesV2")]
        public void SendMessages(string toIdentityToken, string messageType, List<DataHubSendMessagesDataModel> messageData, string mandantToken)
        {
            // Unlike the event methods, messageData is not checked here and reaches the request as
            // given; only the three string arguments must be non-blank.
            if (string.IsNullOrWhiteSpace(toIdentityToken))
            {
                throw new ArgumentNullException(nameof(toIdentityToken));
            }

            if (string.IsNullOrWhiteSpace(messageType))
            {
                throw new ArgumentNullException(nameof(messageType));
            }

            // mandantToken is required for sending messages, while the message queries treat it as
            // optional.
            if (string.IsNullOrWhiteSpace(mandantToken))
            {
                throw new ArgumentNullException(nameof(mandantToken));
            }

            var param = new DataHubV2RequestSendMessages
            {
                ToIdentityToken = toIdentityToken,
                MessageType = messageType,
                MessageData = messageData,
                MandantToken = mandantToken
            };

            // This legacy call returns nothing to the caller, unlike SendMessagesV2, which returns
            // the service's DataHubV2ResponseSendMessages.
            _DataHubV2ApiClient.SendMessages(param);
        }

        /// <summary>
        /// Obsolete, use <see cref="SendMessagesV3"/> instead
        /// </summary>
        /// <param name="toIdentityToken"></param>
        /// <param name="messageType"></param>
        /// <param name="messageData"></param>
        /// <param name="mandantToken"></param>
        [Obsolete("Use SendMessagesV3")]
        public DataHubV2ResponseSendMessages SendMessagesV2(string toIdentityToken, string messageType, List<DataHubSendMessagesDataModel> messageData, string mandantToken)
        {
            // All checks happen in InternalSendMessages, which calls the API client's
            // SendMessagesV2 rather than SendMessages.
            return InternalSendMessages(_DataHubV2ApiClient, toIdentityToken, messageType, messageData, mandantToken);
        }

        /// <summary>
        /// Sending V2 messages to DataHub
        /// </summary>
        /// <param name="dataHubBaseUrl"></param>
        /// <param name="toIdentityToken"></param>
        /// <param name="messageType"></param>
        /// <param name="messageData"></param>
        /// <param name="mandantToken"></param>
        /// <exception cref="ArgumentNullException"></exception>
        /// <returns></returns>
        public DataHubV2ResponseSendMessages SendMessagesV3(string dataHubBaseUrl, string toIdentityToken, string messageType, List<DataHubSendMessagesDataModel> messageData, string mandantToken)
        {
            if (string.IsNullOrWhiteSpace(dataHubBaseUrl))
            {
                throw new ArgumentNullException(nameof(dataHubBaseUrl));
            }

            var client = CreateApiClient(dataHubBaseUrl);
            // Same validation and request as SendMessagesV2; only the API client differs, built
            // here from the caller's base URL.
            return InternalSendMessages(client, toIdentityToken, messageType, messageData, mandantToken);
        }

        /// <summary>
        /// Shared by SendMessagesV2 and SendMessagesV3. The client is checked first, then
        /// toIdentityToken, messageType and mandantToken in that order, so when several are blank
        /// the exception names the first in that order.
        /// </summary>
        private DataHubV2ResponseSendMessages InternalSendMessages(DataHubV2ApiClient dataHubV2ApiClient, string toIdentityToken, string messageType, List<DataHubSendMessagesDataModel> messageData, string mandantToken)
        {
            if (dataHubV2ApiClient == null)
            {
                throw new ArgumentNullException(nameof(dataHubV2ApiClient));
            }

            if (string.IsNullOrWhiteSpace(toIdentityToken))
            {
                throw new ArgumentNullException(nameof(toIdentityToken));
            }

            if (string.IsNullOrWhiteSpace(messageType))
            {
                throw new ArgumentNullException(nameof(messageType));
            }

            if (string.IsNullOrWhiteSpace(mandantToken))
            {
                throw new ArgumentNullException(nameof(mandantToken));
            }

            var param = new DataHubV2RequestSendMessages
            {
                ToIdentityToken = toIdentityToken,
                MessageType = messageType,
                MessageData = messageData,
                MandantToken = mandantToken
            };

            // Returns the service response object unchanged to both public callers.
            return dataHubV2ApiClient.SendMessagesV2(param);
        }
        #endregion

        #region Events

        /// <summary>
        /// Get events
        /// </summary>
        /// <param name="eventType"></param>
        /// <param name="eventFrom"></param>
        /// <param name="mandantToken"></param>
        /// <param name="latestOnly"></param>
        /// <param name="identityToken"></param>
        /// <param name="tags"></param>
        /// <param name="zeitspanneVon"></param>
        /// <param name="zeitspanneBis"></param>
        /// <param name="numberOfEvents"></param>
        /// <exception cref="ArgumentNullException"></exception>
        /// <returns></returns>
        public global::DataHub.Service.NSwag.DataModel[] GetEvents(string eventType, DateTime? eventFrom = null, string mandantToken = null, bool? latestOnly = false, string identityToken = null, List<string> tags = null, DateTime? zeitspanneVon = null, DateTime? zeitspanneBis = null, int? numberOfEvents = null)
        {
            // Only eventType is required. mandantToken, identityToken, tags and numberOfEvents may
            // be null and are sent as given.
            if (string.IsNullOrWhiteSpace(eventType))
            {
                throw new ArgumentNullException(nameof(eventType));
            }

            // Same UTC handling as the message queries: eventFrom, zeitspanneVon and zeitspanneBis
            // are converted only when they have a value.
            if (eventFrom.HasValue)
            {
                eventFrom = eventFrom.Value.ToUniversalTime();
            }
            if (zeitspanneVon.HasValue)
            {
                zeitspanneVon = zeitspanneVon.Value.ToUniversalTime();
            }
            if (zeitspanneBis.HasValue)
            {
                zeitspanneBis = zeitspanneBis.Value.ToUniversalTime();
            }

            var param = new DataHubV2RequestGetEvents
            {
                EventFrom = eventFrom,
                NumberOfEvents = numberOfEvents,
                EventType = eventType,
                MandantToken = mandantToken,
                LatestOnly = latestOnly,
                IdentityToken = identityToken,
                Tags = tags,
                ZeitspanneVon = zeitspanneVon,
                ZeitspanneBis = zeitspanneBis
            };

            // Goes through the instance client, so the target is the base URL fixed at
            // construction.
            var events = _DataHubV2ApiClient.GetEvents(param);

            // Unlike the message queries, the result is returned as an array rather than a List.
            return events.ToArray();
        }

        /// <summary>
        /// Obsolete, use <see cref="SendEventsV3"/> instead
        /// </summary>
        /// <param name="fromIdentityToken"></param>
        /// <param name="eventType"></param>
        /// <param name="eventData"></param>
        /// <param name="mandantToken"></param>
        /// <param name="notificationHubClientId"></param>
        [Obsolete("Use SendEventsV2")]
        public void SendEvents(string fromIdentityToken, string eventType, List<DataHubSendEventsDataModel> eventData, string mandantToken, string notificationHubClientId = null)
        {
            // Unlike SendMessages, eventData must be non-null here, though an empty list passes
            // the check.
            if (string.IsNullOrWhiteSpace(fromIdentityToken))
            {
                throw new ArgumentNullException(nameof(fromIdentityToken));
            }

            if (string.IsNullOrWhiteSpace(eventType))
            {
                throw new ArgumentNullException(nameof(eventType));
            }

            if (string.IsNullOrWhiteSpace(mandantToken))
            {
                throw new ArgumentNullException(nameof(mandantToken));
            }

            if (eventData == null)
            {
                throw new ArgumentNullException(nameof(eventData));
            }

            // notificationHubClientId is optional and fills NotificationHubConnectionId; a null
            // leaves that field null in the request.
            var param = new DataHubV2RequestSendEvents
            {
                FromIdentityToken = fromIdentityToken,
                EventType = eventType,
                EventData = eventData,
                MandantToken = mandantToken,
                NotificationHubConnectionId = notificationHubClientId
            };

            // Legacy call with no result. SendEventsV2 calls the API client's SendEventsV2 instead
            // and returns its response.
            _DataHubV2ApiClient.SendEvents(param);
        }

        /// <summary>
        /// Obsolete, use <see cref="SendEventsV3"/> instead
        /// </summary>
        /// <param name="fromIdentityToken"></param>
        /// <param name="eventType"></param>
        /// <param name="eventData"></param>
        /// <param name="mandantToken"></param>
        /// <param name="notificationHubClientId"></param>
        [Obsolete("Use SendEventsV3")]
        public DataHubV2ResponseSendEvents SendEventsV2(string fromIdentityToken, string eventType, List<DataHubSendEventsDataModel> eventData, string mandantToken, string notificationHubClientId = null)
        {
            // All checks run in InternalSendEvents, with the instance client and its
            // construction-time base URL.
            return InternalSendEvents(_DataHubV2ApiClient, fromIdentityToken, eventType, eventData, mandantToken, notificationHubClientId);
        }

        /// <summary>
        /// Send events to DataHub
        /// </summary>
        /// <param name="dataHubBaseUrl"></param>
        /// <param name="fromIdentityToken"></param>
        /// <param name="eventType"></param>
        /// <param name="eventData"></param>
        /// <param name="mandantToken"></param>
        /// <param name="notificationHubClientId"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"></exception>
        public DataHubV2ResponseSendEvents SendEventsV3(string dataHubBaseUrl, string fromIdentityToken, string eventType, List<DataHubSendEventsDataModel> eventData, string mandantToken, string notificationHubClientId = null)
        {
            if (string.IsNullOrWhiteSpace(dataHubBaseUrl))
            {
                throw new ArgumentNullException(nameof(dataHubBaseUrl));
            }

            // Per-call client as in the other V3 methods, with trailing slashes trimmed from the
            // base URL.
            var client = CreateApiClient(dataHubBaseUrl);
            return InternalSendEvents(client, fromIdentityToken, eventType, eventData, mandantToken, notificationHubClientId);
        }

        /// <summary>
        /// Shared by SendEventsV2 and SendEventsV3. It checks the client, then fromIdentityToken,
        /// eventType, mandantToken and finally eventData, so a null list is reported only when all
        /// the strings are valid.
        /// </summary>
        private DataHubV2ResponseSendEvents InternalSendEvents(DataHubV2ApiClient dataHubV2ApiClient, string fromIdentityToken, string eventType, List<DataHubSendEventsDataModel> eventData, string mandantToken, string notificationHubClientId = null)
        {
            if (dataHubV2ApiClient == null)
            {
                throw new ArgumentNullException(nameof(dataHubV2ApiClient));
            }

            if (string.IsNullOrWhiteSpace(fromIdentityToken))
            {
                throw new ArgumentNullException(nameof(fromIdentityToken));
            }

            if (string.IsNullOrWhiteSpace(eventType))
            {
                throw new ArgumentNullException(nameof(eventType));
            }

            if (string.IsNullOrWhiteSpace(mandantToken))
            {
                throw new ArgumentNullException(nameof(mandantToken));
            }

            if (eventData == null)
            {
                throw new ArgumentNullException(nameof(eventData));
            }

            var param = new DataHubV2RequestSendEvents
            {
                FromIdentityToken = fromIdentityToken,
                EventType = eventType,
                EventData = eventData,
                MandantToken = mandantToken,
                NotificationHubConnectionId = notificationHubClientId
            };

            return dataHubV2ApiClient.SendEventsV2(param);
        }

        /// <summary>
        /// Obsolete, use <see cref="SendEventsV3Async"/> instead
        /// </summary>
        /// <param name="fromIdentityToken"></param>
        /// <param name="eventType"></param>
        /// <param name="eventData"></param>
        /// <param name="mandantToken"></param>
        /// <param name="notificationHubClientId"></param>
        [Obsolete("Use SendEventsV2Async")]
        public async Task SendEventsAsync(string fromIdentityToken, string eventType, List<DataHubSendEventsDataModel> eventData, string mandantToken, string notificationHubClientId = null)
        {
            // Legacy async path that builds its own request instead of using
            // InternalSendEventsAsync. It awaits SendEventsAsync, and no result is returned.
            if (string.IsNullOrWhiteSpace(fromIdentityToken))
            {
                throw new ArgumentNullException(nameof(fromIdentityToken));
            }

            if (string.IsNullOrWhiteSpace(eventType))
            {
                throw new ArgumentNullException(nameof(eventType));
            }

            if (string.IsNullOrWhiteSpace(mandantToken))
            {
                throw new ArgumentNullException(nameof(mandantToken));
            }

            if (eventData == null)
            {
                throw new ArgumentNullException(nameof(eventData));
            }

            var param = new DataHubV2RequestSendEvents
            {
                FromIdentityToken = fromIdentityToken,
                EventType = eventType,
                EventData = eventData,
                MandantToken = mandantToken,
                NotificationHubConnectionId = notificationHubClientId
            };

            await _DataHubV2ApiClient.SendEventsAsync(param).ConfigureAwait(false);
        }

        /// <summary>
        /// Obsolete, use <see cref="SendEventsV3Async"/> instead
        /// </summary>
        /// <param name="fromIdentityToken"></param>
        /// <param name="eventType"></param>
        /// <param name="eventData"></param>
        /// <param name="mandantToken"></param>
        /// <param name="notificationHubClientId"></param>
        [Obsolete("Use SendEventsV3Async")]
        public async Task<DataHubV2ResponseSendEvents> SendEventsV2Async(string fromIdentityToken, string eventType, List<DataHubSendEventsDataModel> eventData, string mandantToken, string notificationHubClientId = null)
        {
            // These checks are repeated in InternalSendEventsAsync on the same values; both sets
            // raise the same exceptions in the same order.
            if (string.IsNullOrWhiteSpace(fromIdentityToken))
            {
                throw new ArgumentNullException(nameof(fromIdentityToken));
            }

            if (string.IsNullOrWhiteSpace(eventType))
            {
                throw new ArgumentNullException(nameof(eventType));
            }

            if (string.IsNullOrWhiteSpace(mandantToken))
            {
                throw new ArgumentNullException(nameof(mandantToken));
            }

            if (eventData == null)
            {
                throw new ArgumentNullException(nameof(eventData));
            }

            // Uses the instance client, so the base URL from construction applies.
            return await InternalSendEventsAsync(_DataHubV2ApiClient, fromIdentityToken, eventType, eventData, mandantToken, notificationHubClientId).ConfigureAwait(false);
        }

        /// <summary>
        /// Send events asynchronously
        /// </summary>
        /// <param name="dataHubBaseUrl"></param>
        /// <param name="fromIdentityToken"></param>
        /// <param name="eventType"></param>
        /// <param name="eventData"></param>
        /// <param name="mandantToken"></param>
        /// <param name="notificationHubClientId"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"></exception>
        public async Task<DataHubV2ResponseSendEvents> SendEventsV3Async(string dataHubBaseUrl, string fromIdentityToken, string eventType, List<DataHubSendEventsDataModel> eventData, string mandantToken, string notificationHubClientId = null)
        {
            if (string.IsNullOrWhiteSpace(dataHubBaseUrl))
            {
                throw new ArgumentNullException(nameof(dataHubBaseUrl));
            }

            // Builds the per-call client only after the URL check passes; the remaining checks run
            // in InternalSendEventsAsync.
            var client = CreateApiClient(dataHubBaseUrl);
            return await InternalSendEventsAsync(client, fromIdentityToken, eventType, eventData, mandantToken, notificationHubClientId).ConfigureAwait(false);
        }

        /// <summary>
        /// Async counterpart of InternalSendEvents, with the same checks in the same order. It
        /// calls SendEventsV2Async, so any change to the request shape must be made in both.
        /// </summary>
        private async Task<DataHubV2ResponseSendEvents> InternalSendEventsAsync(DataHubV2ApiClient dataHubV2ApiClient, string fromIdentityToken, string eventType, List<DataHubSendEventsDataModel> eventData, string mandantToken, string notificationHubClientId = null)
        {
            if (dataHubV2ApiClient == null)
            {
                throw new ArgumentNullException(nameof(dataHubV2ApiClient));
            }

            if (string.IsNullOrWhiteSpace(fromIdentityToken))
            {
                throw new ArgumentNullException(nameof(fromIdentityToken));
            }

            if (string.IsNullOrWhiteSpace(eventType))
            {
                throw new ArgumentNullException(nameof(eventType));
            }

            if (string.IsNullOrWhiteSpace(mandantToken))
            {
                throw new ArgumentNullException(nameof(mandantToken));
            }

            if (eventData == null)
            {
                throw new ArgumentNullException(nameof(eventData));
            }

            var dataRequest = new DataHubV2RequestSendEvents
            {
                FromIdentityToken = fromIdentityToken,
                EventType = eventType,
                EventData = eventData,
                MandantToken = mandantToken,
                NotificationHubConnectionId = notificationHubClientId
            };

            return await dataHubV2ApiClient.SendEventsV2Async(dataRequest).ConfigureAwait(false);
        }

        #endregion

        #region Get Statistics

        /// <summary>
        /// Get statistics from DataHUB
        /// </summary>
        /// <param name="mandantToken"></param>
        /// <param name="earliestSended"></param>
        /// <param name="latestSended"></param>
        public List<DataHubStatistikModel> GetStatistik(string mandantToken, DateTimeOffset earliestSended, DateTimeOffset latestSended)
        {
            // No argument is checked here, and a null mandantToken is sent as null. The two
            // DateTimeOffset bounds carry their own offsets, so unlike the DateTime filters
            // elsewhere they are not passed through ToUniversalTime.
            var request = new DataHubV2RequestGetStatistik
            {
                MandantToken = mandantToken,
                SendedEarliest = earliestSended,
                SendedLatest = latestSended
            };

            // Goes through the instance client and copies the returned statistics into a new List.
            return _DataHubV2ApiClient.GetStatistik(request).ToList();
        }

        /// <summary>
        /// Get detailed statistics from DataHUB
        /// </summary>
        /// <param name="mandantToken"></param>
        /// <param name="type"></param>
        /// <param name="identityToken"></param>
        /// <param name="earliestSended"></param>
        /// <param name="latestSended"></param>
        public List<DataModel> GetStatistikDetails(string mandantToken, string type, string identityToken, DateTimeOffset earliestSended, DateTimeOffset latestSended)
        {
            // Like GetStatistik, nothing is validated; type and identityToken may be null and are
            // passed through together with the offset-carrying bounds.
            var request = new DataHubV2RequestGetStatistikDetails
            {
                MandantToken = mandantToken,
                Type = type,
                IdentityToken = identityToken,
                SendedEarliest = earliestSended,
                SendedLatest = latestSended
            };

            return _DataHubV2ApiClient.GetStatistikDetails(request).ToList();
        }
        #endregion

        #region Get GetBy

        /// <summary>
        /// Get an event from DataHUB
        /// </summary>
        /// <param name="id"></param>
        public global::DataHub.Service.NSwag.DataModel GetEventById(Guid id)
        {
            // No check is made on id, so Guid.Empty is sent as is; the request carries only the
            // Id.
            var requeest = new DataHubV2RequestGetEventById
            {
                Id = id
            };

            return _DataHubV2ApiClient.GetEventById(requeest);
        }

        /// <summary>
        /// Get a message from DataHUB
        /// </summary>
        /// <param name="id"></param>
        /// <param name="mandantToken"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"></exception>
        public global::DataHub.Service.NSwag.DataModel GetMessage(Guid id, string mandantToken)
        {
            // Unlike GetEventById, a message lookup requires a non-blank mandantToken along with
            // the id.
            if (string.IsNullOrWhiteSpace(mandantToken))
            {
                throw new ArgumentNullException(nameof(mandantToken));
            }

            var requeest = new DataHubV2RequestGetMessage
            {
                Id = id,
                MandantToken = mandantToken
            };

            return _DataHubV2ApiClient.GetMessage(requeest);
        }

        #endregion

        #region Cleanup

        /// <summary>
        /// Cleanup message store
        /// </summary>
        public void CleanUp()
        {
            // Takes no arguments and calls CleanUp on the instance client; CleanupV2 sends a
            // request object instead.
            _DataHubV2ApiClient.CleanUp();
        }

        /// <summary>
        /// Cleanup message store or event store for specific tenant
        /// </summary>
        /// <param name="mandantToken"></param>
        public void CleanupV2(string mandantToken = null)
        {
            // mandantToken defaults to null and is not checked, so a call without it sends a
            // request whose MandantToken is null.
            var param = new DataHubV2RequestCleanup
            {
                MandantToken = mandantToken
            };

            this._DataHubV2ApiClient.CleanUpV2(param);
        }
        #endregion

        #region private methods

        /// <summary>
        /// Builds a new API client around the shared HttpClient for each V3 call. Only BaseUrl is
        /// set, so no AuthenticationToken or IsJwt is applied.
        /// </summary>
        private DataHubV2ApiClient CreateApiClient(string dataHubBaseUrl)
        {
            // Every current caller has already run this check; it still rejects a blank URL if the
            // method is called from elsewhere.
            if (string.IsNullOrWhiteSpace(dataHubBaseUrl))
            {
                throw new ArgumentNullException(nameof(dataHubBaseUrl));
            }

            // TrimEnd removes every trailing slash, so a base ending in "/api//" becomes one
            // ending in "/api", while a base without a trailing slash is kept unchanged.
            return new DataHubV2ApiClient(_HttpClient)
            {
                BaseUrl = dataHubBaseUrl.TrimEnd('/'),
            };
        }

        #endregion
    }
}
