// The generated service clients of the DataHub service and web app, written by hand to the route convention of
// RENBETIX.Extensions.ClientCore.ApiClients.BaseApiClient: POST {BaseUrl}/api/{Client}/{Operation}, JSON body.

using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using RENBETIX.Extensions.ClientCore.ApiClients;
using RENBETIX.Extensions.DataHub.Abstracts;

namespace DataHub.Service.NSwag
{
    public partial class ApiException : ApiClientException
    {
        /// <summary>
        /// Forwards all four values unchanged to ApiClientException. The separate type lets
        /// DataHubWebAppV2Client.Call single out errors of these clients by catching this
        /// namespace's ApiException.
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
        /// Overrides the base factory, so every exception the base builds through
        /// CreateApiException is this ApiException, carrying the status and the response text.
        /// </summary>
        protected override ApiClientException CreateApiException(string message, int statusCode, string response, Exception innerException)
            => new ApiException(message, statusCode, response, innerException);
    }

    /// <summary>DataHub V1: one event as string, all messages of a type.</summary>
    public partial class DataHubApiClient : ApiClientBase
    {
        public DataHubApiClient(HttpClient httpClient) : base(httpClient)
        {
        }

        /// <summary>
        /// The operation name comes from nameof, so renaming this method also changes the name that
        /// is posted.
        /// </summary>
        public void SendEventV2(DataHubRequestSendEvent body) => Post(nameof(SendEventV2), body);

        /// <summary>
        /// The JSON reply is read as List&lt;DataModel&gt; and returned as ICollection;
        /// DataHubClient turns it into an array.
        /// </summary>
        public ICollection<DataModel> GetAllMessagesV3(DataHubRequestGetAllMessages body) => Post<List<DataModel>>(nameof(GetAllMessagesV3), body);
    }

    public partial class DataHubV2ApiClient : ApiClientBase
    {
        public DataHubV2ApiClient(HttpClient httpClient) : base(httpClient)
        {
        }

        public ICollection<DataModel> GetMessages(DataHubV2RequestGetMessages body) => Post<List<DataModel>>(nameof(GetMessages), body);

        /// <summary>
        /// The async methods pass the operation as a literal, because nameof would give the name
        /// with the Async suffix; "GetMessages" here reaches the same operation as the synchronous
        /// GetMessages.
        /// </summary>
        public async Task<ICollection<DataModel>> GetMessagesAsync(DataHubV2RequestGetMessages body, CancellationToken cancellationToken = default)
            => await PostAsync<List<DataModel>>("GetMessages", body, cancellationToken).ConfigureAwait(false);

        public void SendMessages(DataHubV2RequestSendMessages body) => Post(nameof(SendMessages), body);

        /// <summary>
        /// Posts the same request type as SendMessages but reads back a
        /// DataHubV2ResponseSendMessages instead of returning nothing.
        /// </summary>
        public DataHubV2ResponseSendMessages SendMessagesV2(DataHubV2RequestSendMessages body) => Post<DataHubV2ResponseSendMessages>(nameof(SendMessagesV2), body);

        public void SendEvents(DataHubV2RequestSendEvents body) => Post(nameof(SendEvents), body);

        public Task SendEventsAsync(DataHubV2RequestSendEvents body, CancellationToken cancellationToken = default) => PostAsync("SendEvents", body, cancellationToken);

        public DataHubV2ResponseSendEvents SendEventsV2(DataHubV2RequestSendEvents body) => Post<DataHubV2ResponseSendEvents>(nameof(SendEventsV2), body);

        /// <summary>
        /// Posts to "SendEventsV2", the operation of the synchronous SendEventsV2, not to
        /// "SendEvents".
        /// </summary>
        public Task<DataHubV2ResponseSendEvents> SendEventsV2Async(DataHubV2RequestSendEvents body, CancellationToken cancellationToken = default) => PostAsync<DataHubV2ResponseSendEvents>("SendEventsV2", body, cancellationToken);

        public ICollection<DataModel> GetEvents(DataHubV2RequestGetEvents body) => Post<List<DataModel>>(nameof(GetEvents), body);

        public ICollection<DataHubStatistikModel> GetStatistik(DataHubV2RequestGetStatistik body) => Post<List<DataHubStatistikModel>>(nameof(GetStatistik), body);

        public ICollection<DataModel> GetStatistikDetails(DataHubV2RequestGetStatistikDetails body) => Post<List<DataModel>>(nameof(GetStatistikDetails), body);

        public DataModel GetEventById(DataHubV2RequestGetEventById body) => Post<DataModel>(nameof(GetEventById), body);

        public DataModel GetMessage(DataHubV2RequestGetMessage body) => Post<DataModel>(nameof(GetMessage), body);

        /// <summary>
        /// Takes no arguments and posts null as the body.
        /// </summary>
        public void CleanUp() => Post(nameof(CleanUp), null);

        public void CleanUpV2(DataHubV2RequestCleanup body) => Post(nameof(CleanUpV2), body);
    }

    /// <summary>The DataHub web app: the last bookings of the persons of a mandant.</summary>
    public partial class DataHubWebAppApiClient : ApiClientBase
    {
        public DataHubWebAppApiClient(HttpClient httpClient) : base(httpClient)
        {
        }

        /// <summary>
        /// Both web app calls post the same request type; only the operation literal differs,
        /// "GetLastBookings" against "GetLastBookingsV2".
        /// </summary>
        public Task<List<BookingHistoryModel>> GetLastBookingsAsync(DataHubWebAppRequestGetLastBookings body, CancellationToken cancellationToken = default)
            => PostAsync<List<BookingHistoryModel>>("GetLastBookings", body, cancellationToken);

        public Task<List<BookingHistoryModel>> GetLastBookingsV2Async(DataHubWebAppRequestGetLastBookings body, CancellationToken cancellationToken = default)
            => PostAsync<List<BookingHistoryModel>>("GetLastBookingsV2", body, cancellationToken);
    }
}
