/*
 * Wraps a DataHubWebAppV2Client to fetch recent booking history for a mandant, in two variants
 * that forward to the matching client methods. Each call writes a debug entry on entry and another
 * on leaving, logging the mandant token, the search span and only whether person tokens were
 * given, not the tokens themselves. A blank mandant token throws before the client is called; the
 * leave entry sits in a finally block, so it is written whether the client call returns or throws,
 * but not for that argument failure.
 */
using log4net;
using DataHub.Client.TService;
using RENBETIX.Extensions.DataHub.Abstracts;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.TService.ClientServices;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using static LORVENIA.Base.Service.Extensions.ILogExtension;
using LORVENIA.Base.Service.Globals;

namespace LORVENIA.Base.Service.BusinessLayer.Services.TService.ClientServices
{
    public class TServiceDataHubWebAppClientService : ITServiceDataHubWebAppClientService
    {
        private readonly DataHubWebAppV2Client _DataHubWebAppClient;

        /// <summary>
        /// Static logger shared by all instances, taken from the entry assembly's repository under
        /// the service logger name.
        /// </summary>
        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

        public TServiceDataHubWebAppClientService(DataHubWebAppV2Client dhClient)
        {
            _DataHubWebAppClient = dhClient ?? throw new ArgumentNullException(nameof(dhClient));
        }

        #region ITServiceDataHubWebAppClientService Members
        public async Task<BookingHistoryModel[]> GetLastBookingsAsync(string mandantToken, TimeSpan searchLastBooking, List<string> personToken = null)
        {
            // The person token flag is true only for a non-null, non-empty list, so an empty list
            // logs False; a one-hour span logs as 01:00:00.
            _logger.LORVENIADebug("Enter TServiceDataHubWebAppClientService.GetLastBookingsAsync MandantToken '{0}' searchLastBooking '{1}' hasPersontoken '{2}'", mandantToken, searchLastBooking.ToString(), (personToken != null && personToken.Count > 0).ToString());

            if (string.IsNullOrWhiteSpace(mandantToken))
            {
                throw new ArgumentNullException(nameof(mandantToken));
            }

            try
            {
                // ConfigureAwait(false) lets the continuation run without the caller's
                // synchronization context.
                return await _DataHubWebAppClient.GetLastBookingsAsync(mandantToken, searchLastBooking, personToken).ConfigureAwait(false);
            }
            finally
            {
                _logger.LORVENIADebug("Leave TServiceDataHubWebAppClientService.GetLastBookingsAsync MandantToken '{0}' searchLastBooking '{1}' hasPersontoken '{2}'", mandantToken, searchLastBooking.ToString(), (personToken != null && personToken.Count > 0).ToString());
            }
        }

        /// <summary>
        /// Same flow as GetLastBookingsAsync, forwarding to the V2 client call.
        /// </summary>
        public async Task<BookingHistoryModel[]> GetLastBookingsV2Async(string mandantToken, TimeSpan searchLastBooking, List<string> personToken = null)
        {
            _logger.LORVENIADebug("Enter TServiceDataHubWebAppClientService.GetLastBookingsV2Async MandantToken '{0}' searchLastBooking '{1}' hasPersontoken '{2}'", mandantToken, searchLastBooking.ToString(), (personToken != null && personToken.Count > 0).ToString());

            if (string.IsNullOrWhiteSpace(mandantToken))
            {
                throw new ArgumentNullException(nameof(mandantToken));
            }

            try
            {
                return await _DataHubWebAppClient.GetLastBookingsV2Async(mandantToken, searchLastBooking, personToken).ConfigureAwait(false);
            }
            finally
            {
                _logger.LORVENIADebug("Leave TServiceDataHubWebAppClientService.GetLastBookingsV2Async MandantToken '{0}' searchLastBooking '{1}' hasPersontoken '{2}'", mandantToken, searchLastBooking.ToString(), (personToken != null && personToken.Count > 0).ToString());
            }
        }
        #endregion
    }
}
