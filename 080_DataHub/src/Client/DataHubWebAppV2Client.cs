/*
 * Fetches the last bookings from the web app. Both public methods build the same request through
 * CreateRequest and run the service call through Call, which turns the list into an array and
 * rewraps service errors. The two methods differ only in the operation they reach on
 * DataHubWebAppApiClient. The inner client is set up once in the constructor, with a base URL
 * stripped of trailing slashes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using DataHub.Service.NSwag;
using RENBETIX.Extensions.DataHub.Abstracts;

namespace DataHub.Client
{
    /// <summary>
    /// The DataHub web app: the last bookings of the persons of a mandant. Service errors come as
    /// <see cref="DataHubApiException"/> with the HTTP status (404: the web app lacks the called version).
    /// </summary>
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

            _Client = new DataHubWebAppApiClient(httpClient)
            {
                AuthenticationToken = authenticationToken,
                IsJwt = isJWT,
                BaseUrl = dataHubWebAppUrl.TrimEnd('/')
            };
        }

        [Obsolete("Use GetLastBookingsV2Async")]
        public Task<BookingHistoryModel[]> GetLastBookingsAsync(string mandantToken, TimeSpan searchLastBooking, List<string> personToken = null)
        {
            // The request is built inside the lambda. An empty mandantToken therefore throws
            // inside Call, and because Call is async, the caller sees it only on await, not at
            // this call.
            return Call(() => _Client.GetLastBookingsAsync(CreateRequest(mandantToken, searchLastBooking, personToken)));
        }

        public Task<BookingHistoryModel[]> GetLastBookingsV2Async(string mandantToken, TimeSpan searchLastBooking, List<string> personToken = null)
        {
            return Call(() => _Client.GetLastBookingsV2Async(CreateRequest(mandantToken, searchLastBooking, personToken)));
        }

        private static DataHubWebAppRequestGetLastBookings CreateRequest(string mandantToken, TimeSpan searchLastBooking, List<string> personToken)
        {
            if (string.IsNullOrWhiteSpace(mandantToken))
                throw new ArgumentNullException(nameof(mandantToken));

            return new DataHubWebAppRequestGetLastBookings { MandantToken = mandantToken, SearchLastBooking = searchLastBooking, PersonTokens = personToken };
        }

        /// <summary>
        /// Awaits the service call and copies the list into an array; a null list yields null, not
        /// an empty array.
        /// </summary>
        private static async Task<BookingHistoryModel[]> Call(Func<Task<List<BookingHistoryModel>>> call)
        {
            try
            {
                return (await call().ConfigureAwait(false))?.ToArray();
            }
            catch (ApiException ex)
            {
                // Only ApiException is rewrapped; the ArgumentNullException from CreateRequest
                // passes through as it is. The int status is cast straight to HttpStatusCode, so
                // 404 becomes NotFound and a code without a name keeps its number.
                throw new DataHubApiException(ex.Message, (HttpStatusCode)ex.StatusCode, ex);
            }
        }
    }
}
