using Microsoft.Extensions.DependencyInjection;
using System;
using System.Linq;
using System.Net.Http;
using ZW.Client.Interfaces;
using ZW.Service.NSwag;
using RENBETIX.Extensions.ClientCore.Abstracts;
using RENBETIX.Extensions.ClientCore.Extensions;
using Newtonsoft.Json;

namespace ZW.Client
{
    /// <summary>
    /// Provides operations for Journal-resource.
    /// </summary>
    public class JournalClient
    {
        /// <summary>
        /// Every public method forwards to this generated API client, which is fixed at
        /// construction and never replaced.
        /// </summary>
        private readonly JournalApiClient _Client;

        /// <summary>
        /// Public Constructor for HttpClientFactory
        /// </summary>
        [ActivatorUtilitiesConstructor]
        public JournalClient(HttpClient httpClient, IServiceProvider serviceProvider)
        {
            #region Paramter prerequisits

            // The null checks on httpClient and serviceProvider run before the customization call,
            // so a missing argument fails here as ArgumentNullException.
            if (httpClient == null)
                throw new ArgumentNullException("httpClient");

            if (serviceProvider == null)
                throw new ArgumentNullException("serviceProvider");

            #endregion

            // The customization is applied before the API client is built, so the API client only
            // ever uses the customized HttpClient.
            serviceProvider.CustomizeHttpClient<JournalClient, IZWClientCoreHttpClientBuilder>(httpClient);

            // This constructor sets no AuthenticationToken or IsJwt, so any authentication has to
            // come from the HttpClient itself. BaseAddress must already be set, or this line
            // throws NullReferenceException.
            this._Client = new JournalApiClient(httpClient)
            {
                BaseUrl = httpClient.BaseAddress.ToString()
            };
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="connectionZWService">ZWService connection</param>
        /// <param name="httpClient">Client for HttpRequestResponse</param>
        /// <param name="authenticationToken">Token for auth</param>
        /// <param name="isJWT">indicates if token is a JSON WebToken</param>
        [Obsolete("Use Constructor with HttpClient instead")]
        public JournalClient(
            Uri connectionZWService,
            HttpClient httpClient,
            string authenticationToken,
            bool isJWT)
        {
            if (connectionZWService == null)
                throw new ArgumentNullException(nameof(connectionZWService));

            // A token that is empty or only whitespace is rejected here as well as a null one. The
            // HttpClient itself is not checked and is handed on as given.
            if (string.IsNullOrWhiteSpace(authenticationToken))
                throw new ArgumentNullException(nameof(authenticationToken));

            this._Client = new JournalApiClient(httpClient)
            {
                BaseUrl = connectionZWService.ToString(),
                AuthenticationToken = authenticationToken,
                IsJwt = isJWT
            };
        }

        /// <summary>
        /// Does <see cref="M:ZW.Service.NSwag.JournalApiClient.GetSummaryEntryModels()"/>
        /// </summary>
        /// <param name="personZeitraum">personZeitraum</param>
        /// <returns>Collection of <see cref="ZW.Service.NSwag.SummaryEntryModel"/></returns>
        public SummaryEntryModel[] GetSummaryEntryModels(SelectedMitarbeiterZeitraumModel personZeitraum)
        {
            // The response is copied into an array, so callers get an array even though the
            // generated client returns another collection type. This also holds for the two
            // methods below.
            return this._Client.GetSummaryEntryModels(personZeitraum)
                               .ToArray();
        }

        /// <summary>
        /// Does <see cref="M:ZW.Service.NSwag.JournalApiClient.GetZeitkontoSummaryEntryModels()"/>
        /// </summary>
        /// <param name="personZeitraum">personZeitraum</param>
        /// <returns>Collection of <see cref="ZW.Service.NSwag.SummaryEntryModel"/></returns>
        public SummaryEntryModel[] GetZeitkontoSummaryEntryModels(SelectedMitarbeiterZeitraumModel personZeitraum)
        {
            return this._Client.GetZeitkontoSummaryEntryModels(personZeitraum)
                               .ToArray();
        }

        /// <summary>
        /// Does <see cref="M:ZW.Service.NSwag.JournalApiClient.GetFehlzeitSummaryEntryModels()"/>
        /// </summary>
        /// <param name="personZeitraum">personZeitraum</param>
        /// <returns>Collection of <see cref="ZW.Service.NSwag.SummaryEntryModel"/></returns>
        public SummaryEntryModel[] GetFehlzeitSummaryEntryModels(SelectedMitarbeiterZeitraumModel personZeitraum)
        {
            return this._Client.GetFehlzeitSummaryEntryModels(personZeitraum)
                               .ToArray();
        }

        /// <summary>
        /// Does <see cref="M:ZW.Service.NSwag.JournalApiClient.GetActualSaldoForMitarbeiter()"/>
        /// </summary>
        /// <param name="mitarbeiterId">mitarbeiterId</param>
        /// <param name="date">date</param>
        /// <returns>Number of overtime with negative or positive trade.</returns>
        public int GetActualSaldoForMitarbeiter(Guid mitarbeiterId,
                                                DateTime? date = null)
        {
            // A null date is passed on unchanged, so the service decides which date applies.
            return this._Client.GetActualSaldoForMitarbeiter(mitarbeiterId,
                                                             date);
        }

        /// <summary>
        /// Does <see cref="M:ZW.Service.NSwag.JournalApiClient.UpdateJournalByPersonToken()"/>
        /// </summary>
        /// <param name="personToken">personToken</param>
        /// <param name="source">Source for tracking</param>
        /// <param name="vonZeit">vonZeit</param>
        /// <param name="bisZeit">bisZeit</param>
        public void UpdateJournal(string personToken,
                                  string source,
                                  DateTime? vonZeit = null,
                                  DateTime? bisZeit = null)
        {
            // A whitespace token is rejected here before any request is made. The source argument
            // is not checked.
            if (string.IsNullOrWhiteSpace(personToken))
                throw new ArgumentNullException(nameof(personToken));

            this._Client.UpdateJournalByPersonToken(personToken, source, vonZeit, bisZeit);
        }

        /// <summary>
        /// Does <see cref="M:ZW.Service.NSwag.JournalApiClient.UpdateJournal()"/>
        /// </summary>
        /// <param name="mitarbeiterId">mitarbeiterId</param>
        /// <param name="source">Source for tracking</param>
        /// <param name="vonZeit">vonZeit</param>
        /// <param name="bisZeit">bisZeit</param>
        public void UpdateJournal(Guid mitarbeiterId,
                                  string source,
                                  DateTime? vonZeit = null,
                                  DateTime? bisZeit = null)
        {
            // Guid.Empty is treated as a missing id and reported as ArgumentNullException, not
            // ArgumentException.
            if (mitarbeiterId == Guid.Empty)
                throw new ArgumentNullException(nameof(mitarbeiterId));

            this._Client.UpdateJournal(mitarbeiterId, source, vonZeit, bisZeit);
        }



        /// <summary>
        /// Does <see cref="M:ZW.Service.NSwag.JournalApiClient.DeleteJournalLog(DateTime olderThanDateTime)"/>
        /// </summary>
        /// <param name="olderThanDateTime">The older than date time.</param>
        public void DeleteJournalLog(System.DateTime olderThanDateTime)
        {
            this._Client.DeleteJournalLog(olderThanDateTime);
        }

        /// <summary>
        /// Does <see cref="M:ZW.Service.NSwag.JournalApiClient.DeleteJournalDeletedEntries(DateTime olderThanDateTime, int batchSize)"/>
        /// </summary>
        /// <param name="olderThanDateTime">The older than date time.</param>
        /// <param name="batchSize">Size of the batch.</param>
        /// <returns></returns>
        public string[] DeleteJournalDeletedEntries(System.DateTime olderThanDateTime,
                                                    int batchSize)
        {
            // The arguments are passed on unchecked, so a batchSize of zero or below goes to the
            // service as it is.
            var response = this._Client.DeleteJournalDeletedEntries(olderThanDateTime,
                                                                    batchSize);
            // If the service returns null, this method also returns null instead of an empty
            // array, so callers must check for null.
            return response?.ToArray();
        }
    }
}
