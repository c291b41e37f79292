/*
 * Declares async reads of the booking history of a mandant over a look-back TimeSpan, optionally
 * limited to a list of person tokens.
 */
using RENBETIX.Extensions.DataHub.Abstracts;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.ClientServices
{
    public interface IIdmDataHubWebAppClientService
    {
        /// <summary>
        /// The V2 method takes the same parameters; only the person list is marked nullable there.
        /// </summary>
        [Obsolete("Use GetLastBookingsV2Async")]
        Task<BookingHistoryModel[]> GetLastBookingsAsync(string mandantToken, TimeSpan searchLastBooking, List<string> personToken = null);
        Task<BookingHistoryModel[]> GetLastBookingsV2Async(string mandantToken, TimeSpan searchLastBooking, List<string>? personToken = null);
    }
}
