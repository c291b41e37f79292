// The generated clients and models of the DataHub service as the TService variant names them (written by hand,
// same routes and bodies as DataHub.Service.NSwag: POST {BaseUrl}/api/{Client}/{Operation}, JSON body).

using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using RENBETIX.Extensions.ClientCore.ApiClients;
using RENBETIX.Extensions.DataHub.Abstracts;

namespace DataHub.Service.TService.NSwag
{
    public partial class ApiException : ApiClientException
    {
        /// <summary>
        /// Passes message, status code, response text and inner exception to ApiClientException
        /// unchanged, so catching ApiException also catches what ApiClientBase creates below.
        /// </summary>
        public ApiException(string message, int statusCode, string response, Exception innerException)
            : base(message, statusCode, response, innerException)
        {
        }
    }

    public abstract class ApiClientBase : BaseApiClient
    {
        protected ApiClientBase(HttpClient httpClient) : base(httpClient)
        {
        }

        /// <summary>
        /// Any error BaseApiClient builds through this factory method comes out as ApiException for
        /// every client that derives from ApiClientBase.
        /// </summary>
        protected override ApiClientException CreateApiException(string message, int statusCode, string response, Exception innerException)
            => new ApiException(message, statusCode, response, innerException);
    }

    public partial class DataHubApiClient : ApiClientBase
    {
        /// <summary>
        /// The HttpClient goes to BaseApiClient as given; the client adds no state of its own.
        /// </summary>
        public DataHubApiClient(HttpClient httpClient) : base(httpClient)
        {
        }

        /// <summary>
        /// The operation name comes from nameof, so renaming this method also renames the operation
        /// it posts to; nothing is returned to the caller.
        /// </summary>
        public void SendEventV2(DataHubRequestSendEvent body) => Post(nameof(SendEventV2), body);

        /// <summary>
        /// Post is asked for a List&lt;DataModel&gt;, which reaches the caller through the
        /// ICollection&lt;DataModel&gt; interface; the V3 suffix is part of the operation name
        /// because nameof keeps it.
        /// </summary>
        public ICollection<DataModel> GetAllMessagesV3(DataHubRequestGetAllMessages body) => Post<List<DataModel>>(nameof(GetAllMessagesV3), body);
    }

    public partial class DataHubV2ApiClient : ApiClientBase
    {
        public DataHubV2ApiClient(HttpClient httpClient) : base(httpClient)
        {
        }

        /// <summary>
        /// Same pattern as DataHubApiClient: the method name is the operation name, and the list
        /// comes back as an ICollection.
        /// </summary>
        public ICollection<DataModel> GetMessages(DataHubV2RequestGetMessages body) => Post<List<DataModel>>(nameof(GetMessages), body);

        /// <summary>
        /// SendMessages and SendEvents post batches, each request holding a collection of items
        /// rather than one data string.
        /// </summary>
        public void SendMessages(DataHubV2RequestSendMessages body) => Post(nameof(SendMessages), body);

        public void SendEvents(DataHubV2RequestSendEvents body) => Post(nameof(SendEvents), body);
    }

    public partial class DataHubWebAppApiClient : ApiClientBase
    {
        public DataHubWebAppApiClient(HttpClient httpClient) : base(httpClient)
        {
        }

        /// <summary>
        /// The operation name is written out because nameof would give the method name with its
        /// Async suffix; the cancellation token is handed on to PostAsync.
        /// </summary>
        public Task<List<BookingHistoryModel>> GetLastBookingsAsync(DataHubWebAppRequestGetLastBookings body, CancellationToken cancellationToken = default)
            => PostAsync<List<BookingHistoryModel>>("GetLastBookings", body, cancellationToken);

        /// <summary>
        /// Takes the same request type as GetLastBookingsAsync; only the operation name differs.
        /// </summary>
        public Task<List<BookingHistoryModel>> GetLastBookingsV2Async(DataHubWebAppRequestGetLastBookings body, CancellationToken cancellationToken = default)
            => PostAsync<List<BookingHistoryModel>>("GetLastBookingsV2", body, cancellationToken);
    }

    public partial class DataModel : RENBETIX.Extensions.DataHub.Abstracts.IDataHubModel
    {
        /// <summary>
        /// One message as GetAllMessagesV3 and GetMessages return it; the type also serves as an
        /// IDataHubModel.
        /// </summary>
        public Guid Id { get; set; }

        public string Type { get; set; }

        public string Data { get; set; }

        public DateTimeOffset Sended { get; set; }
    }

    public partial class DataHubSendEventsDataModel
    {
        /// <summary>
        /// One item of a SendEvents batch; DataHubSendMessagesDataModel has the same three members
        /// but is a separate type used by SendMessages.
        /// </summary>
        public string Data { get; set; }

        public DateTimeOffset TimeStamp { get; set; }

        public string Tag { get; set; }
    }

    public partial class DataHubSendMessagesDataModel
    {
        public string Data { get; set; }

        public DateTimeOffset TimeStamp { get; set; }

        public string Tag { get; set; }
    }

    public partial class DataHubRequestSendEvent
    {
        /// <summary>
        /// Body of SendEventV2: one event whose data is a single string, where
        /// DataHubV2RequestSendEvents carries a list of timestamped items.
        /// </summary>
        public string FromIdentityToken { get; set; }

        public string EventType { get; set; }

        public string EventData { get; set; }

        public string MandantToken { get; set; }

        public string NotificationHubConnectionId { get; set; }
    }

    public partial class DataHubRequestGetAllMessages
    {
        public string FromIdentityToken { get; set; }

        public string MessageType { get; set; }

        public DateTime? MessageFrom { get; set; }

        public string MandantToken { get; set; }

        /// <summary>
        /// A plain bool always has a value, false unless set, whereas LatestOnly in
        /// DataHubV2RequestGetMessages may be null.
        /// </summary>
        public bool LatestOnly { get; set; }
    }

    public partial class DataHubV2RequestGetMessages
    {
        public string FromIdentityToken { get; set; }

        public string MessageType { get; set; }

        public DateTime? MessageFrom { get; set; }

        public string MandantToken { get; set; }

        public bool? LatestOnly { get; set; }

        public DateTime? ZeitspanneVon { get; set; }

        public DateTime? ZeitspanneBis { get; set; }
    }

    public partial class DataHubV2RequestSendMessages
    {
        public string ToIdentityToken { get; set; }

        public string MessageType { get; set; }

        /// <summary>
        /// Each entry carries its own TimeStamp and Tag besides Data.
        /// </summary>
        public ICollection<DataHubSendMessagesDataModel> MessageData { get; set; }

        public string MandantToken { get; set; }
    }

    public partial class DataHubV2RequestSendEvents
    {
        public string FromIdentityToken { get; set; }

        public string EventType { get; set; }

        public ICollection<DataHubSendEventsDataModel> EventData { get; set; }

        public string MandantToken { get; set; }

        public string NotificationHubConnectionId { get; set; }
    }

    public partial class DataHubWebAppRequestGetLastBookings
    {
        public string MandantToken { get; set; }

        public TimeSpan SearchLastBooking { get; set; }

        public ICollection<string> PersonTokens { get; set; }
    }
}
