/*
 * Gives the TService variant the same three client wrappers as the DataHub.Client namespace, built
 * on the inner clients of DataHub.Service.TService.NSwag. Each wrapper checks its address and
 * token in the constructor and sets them on one inner client. Each method then maps its arguments
 * one to one onto a request object posted through that client. DataHubV2Client adds reading
 * messages and sending batches of events and messages, with every passed time converted to UTC.
 * DataHubWebAppV2Client routes its calls through Call, which rewraps service errors with their
 * HTTP status.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using DataHub.Service.TService.NSwag;
using RENBETIX.Extensions.DataHub.Abstracts;

namespace DataHub.Client.TService
{
    /// <summary>DataHub V1 for the TService variant (see <see cref="DataHub.Client.DataHubClient"/>).</summary>
    public class DataHubClient
    {
        private readonly DataHubApiClient _Client;

        public DataHubClient(Uri connectionDataHubService, HttpClient httpClient, string authenticationToken, bool isJWT)
        {
            if (connectionDataHubService == null)
                throw new ArgumentNullException(nameof(connectionDataHubService));
            // Whitespace-only tokens are refused as well, with ArgumentNullException.
            if (string.IsNullOrWhiteSpace(authenticationToken))
                throw new ArgumentNullException(nameof(authenticationToken));

            _Client = new DataHubApiClient(httpClient) { AuthenticationToken = authenticationToken, IsJwt = isJWT, BaseUrl = connectionDataHubService.ToString() };
        }

        public void SendEventV2(string fromIdentityToken, string eventType, string eventData, string mandantToken, string notificationHubClientId = null)
        {
            _Client.SendEventV2(new DataHubRequestSendEvent
            {
                FromIdentityToken = fromIdentityToken,
                EventType = eventType,
                EventData = eventData,
                MandantToken = mandantToken,
                NotificationHubConnectionId = notificationHubClientId
            });
        }

        public DataModel[] GetAllMessagesV3(string fromIdentityToken, string messageType, DateTime? messageFrom, string mandantToken, bool latestOnly)
        {
            // Uses the same mapping as DataHub.Client.DataHubClient.GetAllMessagesV3: messageFrom
            // goes out in UTC, and a null collection from the service stays null.
            return _Client.GetAllMessagesV3(new DataHubRequestGetAllMessages
            {
                FromIdentityToken = fromIdentityToken,
                MessageType = messageType,
                MessageFrom = messageFrom?.ToUniversalTime(),
                MandantToken = mandantToken,
                LatestOnly = latestOnly
            })?.ToArray();
        }
    }

    /// <summary>DataHub V2 for the TService variant (see <see cref="DataHub.Client.DataHubV2Client"/>).</summary>
    public class DataHubV2Client
    {
        private readonly DataHubV2ApiClient _Client;

        public DataHubV2Client(Uri connectionDataHubService, HttpClient httpClient, string authenticationToken, bool isJWT)
        {
            if (connectionDataHubService == null)
                throw new ArgumentNullException(nameof(connectionDataHubService));
            if (string.IsNullOrWhiteSpace(authenticationToken))
                throw new ArgumentNullException(nameof(authenticationToken));

            _Client = new DataHubV2ApiClient(httpClient) { AuthenticationToken = authenticationToken, IsJwt = isJWT, BaseUrl = connectionDataHubService.ToString() };
        }

        /// <summary>
        /// Only fromIdentityToken and messageType have no default. latestOnly defaults to false,
        /// but a caller may pass null, which goes into the nullable LatestOnly as it is.
        /// </summary>
        public List<DataModel> GetMessages(string fromIdentityToken, string messageType, DateTime? messageFrom = null, string mandantToken = null, bool? latestOnly = false, DateTime? zeitspanneVon = null, DateTime? zeitspanneBis = null)
        {
            // All three times go through ToUniversalTime, so a Local 09:30 at UTC+1 is sent as
            // 08:30 UTC and a value already of Kind Utc is sent unchanged; the returned collection
            // is copied into a new List.
            return _Client.GetMessages(new DataHubV2RequestGetMessages
            {
                FromIdentityToken = fromIdentityToken,
                MessageType = messageType,
                MessageFrom = messageFrom?.ToUniversalTime(),
                MandantToken = mandantToken,
                LatestOnly = latestOnly,
                ZeitspanneVon = zeitspanneVon?.ToUniversalTime(),
                ZeitspanneBis = zeitspanneBis?.ToUniversalTime()
            }).ToList();
        }

        /// <summary>
        /// The parameter and the request field have different names: the value passed as
        /// notificationExcludeConnectionId lands in NotificationHubConnectionId.
        /// </summary>
        public void SendEvents(string fromIdentityToken, string eventType, List<DataHubSendEventsDataModel> eventData, string mandantToken, string notificationExcludeConnectionId = null)
        {
            // eventData is assigned by reference to EventData; nothing here checks it for null or
            // emptiness before it is posted.
            _Client.SendEvents(new DataHubV2RequestSendEvents
            {
                FromIdentityToken = fromIdentityToken,
                EventType = eventType,
                EventData = eventData,
                MandantToken = mandantToken,
                NotificationHubConnectionId = notificationExcludeConnectionId
            });
        }

        public void SendMessages(string toIdentityToken, string messageType, List<DataHubSendMessagesDataModel> messageData, string mandantToken)
        {
            // Unlike the event methods, this one addresses a receiver through ToIdentityToken and
            // takes no notification connection argument.
            _Client.SendMessages(new DataHubV2RequestSendMessages
            {
                ToIdentityToken = toIdentityToken,
                MessageType = messageType,
                MessageData = messageData,
                MandantToken = mandantToken
            });
        }
    }

    /// <summary>The DataHub web app for the TService variant (see <see cref="DataHub.Client.DataHubWebAppV2Client"/>).</summary>
    public class DataHubWebAppV2Client
    {
        private readonly DataHubWebAppApiClient _Client;

        [Obsolete("Use constructor with HttpClient instead")]
        public DataHubWebAppV2Client(string dataHubWebAppUrl, HttpClient httpClient, string authenticationToken, bool isJWT)
        {
            if (string.IsNullOrWhiteSpace(dataHubWebAppUrl))
                throw new ArgumentNullException(nameof(dataHubWebAppUrl));
            if (string.IsNullOrWhiteSpace(authenticationToken))
                throw new ArgumentNullException(nameof(authenticationToken));

            // Unlike the two clients above, the URL arrives as a string and loses its trailing
            // slashes before it becomes BaseUrl.
            _Client = new DataHubWebAppApiClient(httpClient) { AuthenticationToken = authenticationToken, IsJwt = isJWT, BaseUrl = dataHubWebAppUrl.TrimEnd('/') };
        }

        public Task<BookingHistoryModel[]> GetLastBookingsAsync(string mandantToken, TimeSpan searchLastBooking, List<string> personToken = null)
        {
            // Shares CreateRequest and Call with GetLastBookingsV2Async; the two differ only in
            // the web app operation they reach.
            return Call(() => _Client.GetLastBookingsAsync(CreateRequest(mandantToken, searchLastBooking, personToken)));
        }

        public Task<BookingHistoryModel[]> GetLastBookingsV2Async(string mandantToken, TimeSpan searchLastBooking, List<string> personToken = null)
        {
            return Call(() => _Client.GetLastBookingsV2Async(CreateRequest(mandantToken, searchLastBooking, personToken)));
        }

        private static DataHubWebAppRequestGetLastBookings CreateRequest(string mandantToken, TimeSpan searchLastBooking, List<string> personToken)
        {
            // Checked on every call, so an empty mandantToken fails before anything is posted; the
            // exception surfaces when the returned Task is awaited.
            if (string.IsNullOrWhiteSpace(mandantToken))
                throw new ArgumentNullException(nameof(mandantToken));

            return new DataHubWebAppRequestGetLastBookings { MandantToken = mandantToken, SearchLastBooking = searchLastBooking, PersonTokens = personToken };
        }

        private static async Task<BookingHistoryModel[]> Call(Func<Task<List<BookingHistoryModel>>> call)
        {
            try
            {
                // ConfigureAwait(false) lets the continuation run without the caller's
                // synchronization context; a null list from the inner client yields null.
                return (await call().ConfigureAwait(false))?.ToArray();
            }
            catch (ApiException ex)
            {
                // The caught ApiException is the one from DataHub.Service.TService.NSwag; its int
                // status is cast to HttpStatusCode, and the original is kept as inner exception.
                throw new DataHubApiException(ex.Message, (HttpStatusCode)ex.StatusCode, ex);
            }
        }
    }
}
