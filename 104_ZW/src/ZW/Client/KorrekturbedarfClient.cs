/*
 * Wraps the generated Korrekturbedarf API client so callers get argument checks and array results
 * instead of raw collections. Either constructor builds the one wrapped client held in _Client,
 * and every method forwards to it, so all calls share the base URL and, on the older constructor,
 * the token and JWT flag set once at construction. The HttpClient constructor is the one marked
 * for dependency injection, while the other takes an explicit service URI and token. The two
 * ComputeKorrekturbedarf overloads reach different service operations: one sends a period model
 * built by the caller, the other builds a request from a person token and a date range.
 */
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
    /// Provides operations for Korrekturbedarf-resource.
    /// </summary>
    public class KorrekturbedarfClient
    {
        /// <summary>
        /// Assigned once in a constructor and never replaced, so the base URL and credentials
        /// chosen there hold for the object's whole lifetime.
        /// </summary>
        private readonly KorrekturbedarfApiClient _Client;

        /// <summary>
        /// Public Constructor for HttpClientFactory
        /// </summary>
        [ActivatorUtilitiesConstructor]
        public KorrekturbedarfClient(HttpClient httpClient, IServiceProvider serviceProvider)
        {
            #region Paramter prerequisits

            if (httpClient == null)
                throw new ArgumentNullException("httpClient");

            if (serviceProvider == null)
                throw new ArgumentNullException("serviceProvider");

            #endregion

            // Runs before the wrapped client is created, so anything it applies to httpClient is
            // already in place when BaseAddress is read below.
            serviceProvider.CustomizeHttpClient<KorrekturbedarfClient, IZWClientCoreHttpClientBuilder>(httpClient);

            // httpClient must carry a BaseAddress, because its string form becomes the wrapped
            // client's BaseUrl; no token or JWT flag is set on this path.
            this._Client = new KorrekturbedarfApiClient(httpClient)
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
        public KorrekturbedarfClient(Uri connectionZWService,
                                     HttpClient httpClient,
                                     string authenticationToken,
                                     bool isJWT)
        {
            if (connectionZWService == null)
                throw new ArgumentNullException(nameof(connectionZWService));

            // A token made only of spaces is rejected the same way as a null or empty one.
            if (string.IsNullOrWhiteSpace(authenticationToken))
                throw new ArgumentNullException(nameof(authenticationToken));

            // The URI, token and JWT flag are fixed here on the wrapped client and reused by every
            // later call.
            this._Client = new KorrekturbedarfApiClient(httpClient)
            {
                BaseUrl = connectionZWService.ToString(),
                AuthenticationToken = authenticationToken,
                IsJwt = isJWT
            };
        }

        /// <summary>
        /// Does <see cref="M:ZW.Service.NSwag.KorrekturbedarfApiClient.GetKorrekturbedarf"/>
        /// </summary>
        /// <returns>Collection of <see cref="ZW.Service.NSwag.KorrekturbedarfModel"/></returns>
        public KorrekturbedarfModel[] GetKorrekturbedarf(Guid? refIdMitarbeiter,
                                                         string gruppe,
                                                         DateTime von,
                                                         DateTime bis,
                                                         bool isMitWaehlbarenMitarbeitern,
                                                         bool isPersoenlich,
                                                         string securityRoleToken)
        {
            // ToArray copies the service result into a new array, so callers get a fixed snapshot;
            // the nullable refIdMitarbeiter and the other filters are forwarded unchanged.
            return this._Client.GetKorrekturbedarf(refIdMitarbeiter,
                                                   gruppe,
                                                   von,
                                                   bis,
                                                   isMitWaehlbarenMitarbeitern,
                                                   isPersoenlich,
                                                   securityRoleToken)
                       .ToArray();
        }

        /// <summary>
        /// Does <see cref="M:ZW.Service.NSwag.KorrekturbedarfApiClient.GetUebersicht"/>
        /// </summary>
        /// <returns>An <see cref="ZW.Service.NSwag.KorrekturbedarfUebersichtModel"/></returns>
        public KorrekturbedarfUebersichtModel GetUebersicht(bool isMitWaehlbarenMitarbeitern,
                                                            bool isPersoenlich,
                                                            string securityRoleToken)
        {
            return this._Client.GetUebersicht(isMitWaehlbarenMitarbeitern,
                                              isPersoenlich,
                                              securityRoleToken);
        }

        /// <summary>
        /// Does <see cref="M:ZW.Service.NSwag.KorrekturbedarfApiClient.ComputeKorrekturbedarf(ZW.Service.NSwag.SelectedMitarbeiterZeitraumModel personZeitraum)"/>
        /// </summary>
        /// <param name="personZeitraum">personZeitraum</param>
        public void ComputeKorrekturbedarf(SelectedMitarbeiterZeitraumModel personZeitraum)
        {
            // Checked before any request is sent; the caller-built model is then forwarded as it
            // is.
            if (personZeitraum == null)
                throw new ArgumentNullException(nameof(personZeitraum));

            this._Client.ComputeKorrekturbedarf(personZeitraum);
        }

        /// <summary>
        /// Does <see cref="M:ZW.Service.NSwag.KorrekturbedarfApiClient.ComputeKorrekturbedarfByPersonToken(ZW.Service.NSwag.ComputeKorrekturbedarfRequestModel requestModel)"/>
        /// </summary>
        /// <param name="personToken">Token identifying the person</param>
        /// <param name="von">from date</param>
        /// <param name="bis">to date</param>
        public void ComputeKorrekturbedarf(string personToken,
                                         DateTime von,
                                         DateTime bis)
        {
            // A whitespace-only token also counts as missing, so no request is sent for it.
            if (string.IsNullOrWhiteSpace(personToken))
                throw new ArgumentNullException(nameof(personToken));

            // von and bis are copied as given, with no reordering, and travel together with the
            // token in one request body instead of as separate arguments.
            var requestModel = new ComputeKorrekturbedarfRequestModel()
            {
                PersonToken = personToken,
                Von = von,
                Bis = bis
            };

            // Calls the by-person-token operation, which is a different service operation from the
            // one the other overload uses.
            this._Client.ComputeKorrekturbedarfByPersonToken(requestModel);
        }
    }
}
