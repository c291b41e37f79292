/*
 * Forwards booking-history queries (a client token, a look-back window and optional person tokens)
 * to the injected DataHubWebAppV2Client and hands back its task without awaiting it. The service
 * keeps no state besides that client, so results, timing and exceptions all come from the client.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DataHub.Client;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.ClientServices;
using RENBETIX.Extensions.DataHub.Abstracts;

namespace LORVENIA.Base.Service.BusinessLayer.Services.ClientServices
{
    /// <summary>
    /// The booking history of the DataHub web app.
    /// </summary>
    public class IdmDataHubWebAppClientService : IIdmDataHubWebAppClientService
    {
        private readonly DataHubWebAppV2Client _Client;

        public IdmDataHubWebAppClientService(DataHubWebAppV2Client client)
        {
            // A null client is rejected here, so neither method can hit a null field later.
            _Client = client ?? throw new ArgumentNullException(nameof(client));
        }

        [Obsolete("Use GetLastBookingsV2Async")]
        public Task<BookingHistoryModel[]> GetLastBookingsAsync(string mandantToken, TimeSpan searchLastBooking, List<string> personToken = null) =>
            _Client.GetLastBookingsAsync(mandantToken, searchLastBooking, personToken);

        /// <summary>
        /// Same arguments as the obsolete method above; only the client method called differs. A
        /// null personToken is passed on unchanged.
        /// </summary>
        public Task<BookingHistoryModel[]> GetLastBookingsV2Async(string mandantToken, TimeSpan searchLastBooking, List<string>? personToken = null) =>
            _Client.GetLastBookingsV2Async(mandantToken, searchLastBooking, personToken);
    }
}
