/*
 * Declares asynchronous reads of booking history for a mandant token within a look-back TimeSpan.
 * Both GetLastBookingsAsync and GetLastBookingsV2Async take an optional personToken list that
 * defaults to null and return an array of BookingHistoryModel.
 */
using RENBETIX.Extensions.DataHub.Abstracts;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.TService.ClientServices
{
    public interface ITServiceDataHubWebAppClientService
    {
        Task<BookingHistoryModel[]> GetLastBookingsAsync(string mandantToken, TimeSpan searchLastBooking, List<string> personToken = null);

        Task<BookingHistoryModel[]> GetLastBookingsV2Async(string mandantToken, TimeSpan searchLastBooking, List<string> personToken = null);
    }
}
