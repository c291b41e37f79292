/*
 * Manages the assignment of Eingang records to an Einganggruppe through the generated
 * EingangEinganggruppeApiClient. Callers list the assignments of one group, assign a batch of
 * EingangEinganggruppeModel entries, or remove a batch by id. Each method is a single forwarded
 * call. RemoveEingaenge rejects a null array, while the other two pass their arguments on as
 * given.
 */
using RENBETIX.Extensions.ClientCore.Extensions;
using System;
using System.Linq;
using System.Net.Http;
using ZK.Client.Interfaces;
using ZK.Service.NSwag;

namespace ZK.Client
{
    public class EingangEingangruppeClient
    {
        #region Properties

        private readonly EingangEinganggruppeApiClient _Client;

        #endregion
        #region Constructors

        /// <summary>
        /// ActivatorUtilities uses this constructor when the client is created through dependency
        /// injection.
        /// </summary>
        [Microsoft.Extensions.DependencyInjection.ActivatorUtilitiesConstructor]
        public EingangEingangruppeClient(HttpClient httpClient, IServiceProvider serviceProvider)
        {
            if (httpClient == null)
                throw new ArgumentNullException(nameof(httpClient));

            if (serviceProvider == null)
                throw new ArgumentNullException(nameof(serviceProvider));

            // Runs before BaseAddress is read into BaseUrl, so BaseAddress must already be set on
            // the HttpClient.
            serviceProvider.CustomizeHttpClient<EingangEingangruppeClient, IZKClientCoreHttpClientBuilder>(httpClient);

            this._Client = new EingangEinganggruppeApiClient(httpClient)
            {
                BaseUrl = httpClient.BaseAddress.ToString()
            };
        }

        /// <summary>
        /// Obsolete path that sets URL, authentication token and JWT flag directly on the API
        /// client; a whitespace-only token is rejected.
        /// </summary>
        [Obsolete("Use Constructor with Http Client instead")]
        public EingangEingangruppeClient(Uri connectionZKService, HttpClient httpClient, string authenticationToken, bool isJWT)
        {
            if (connectionZKService == null)
                throw new ArgumentNullException(nameof(connectionZKService));

            if (string.IsNullOrWhiteSpace(authenticationToken))
                throw new ArgumentNullException(nameof(authenticationToken));

            this._Client = new EingangEinganggruppeApiClient(httpClient)
            {
                BaseUrl = connectionZKService.ToString(),
                AuthenticationToken = authenticationToken,
                IsJwt = isJWT,
            };
        }

        #endregion

        #region Functions

        /// <summary>
        /// The group id is forwarded as given, including Guid.Empty, and the returned sequence is
        /// copied into an array.
        /// </summary>
        public EingangEinganggruppeModel[] GetAllForEinganggruppe(System.Guid einganggruppeId)
            => this._Client.GetAllForEinganggruppe(einganggruppeId).ToArray();

        /// <summary>
        /// The whole array is sent in one call, with no local check of the array or its elements.
        /// </summary>
        public void AssignEingaenge(EingangEinganggruppeModel[] eingangEinganggruppeModels)
            => this._Client.AssignEingaenge(eingangEinganggruppeModels);

        /// <summary>
        /// Only a null array throws; an empty array passes the check and is sent as is.
        /// </summary>
        public void RemoveEingaenge(System.Guid[] eingangEinganggruppeIds)
        {
            if (eingangEinganggruppeIds == null)
                throw new ArgumentNullException(nameof(eingangEinganggruppeIds));

            this._Client.RemoveEingaenge(eingangEinganggruppeIds);
        }

        #endregion
    }
}
