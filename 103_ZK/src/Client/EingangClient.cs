/*
 * Wraps the generated EingangApiClient for reading, adding, editing and deleting Eingang records.
 * Two add paths exist: the obsolete Add sends a full EingangModel, while AddV2 sends an
 * EingangAddRequestApiModel and still gets an EingangModel back. Each method checks its argument
 * first and then forwards one call to the API client stored at construction.
 */
using RENBETIX.Extensions.ClientCore.Extensions;
using System;
using System.Linq;
using System.Net.Http;
using ZK.Client.Interfaces;
using ZK.Service.NSwag;

namespace ZK.Client
{
    public class EingangClient
    {
        #region Properties

        private readonly EingangApiClient _Client;

        #endregion
        #region Constructors

        /// <summary>
        /// ActivatorUtilities uses this constructor for dependency-injection creation.
        /// </summary>
        [Microsoft.Extensions.DependencyInjection.ActivatorUtilitiesConstructor]
        public EingangClient(HttpClient httpClient, IServiceProvider serviceProvider)
        {
            if (httpClient == null)
                throw new ArgumentNullException(nameof(httpClient));

            if (serviceProvider == null)
                throw new ArgumentNullException(nameof(serviceProvider));

            // Must precede reading BaseAddress, which has to be set on the HttpClient.
            serviceProvider.CustomizeHttpClient<EingangClient, IZKClientCoreHttpClientBuilder>(httpClient);

            this._Client = new EingangApiClient(httpClient)
            {
                BaseUrl = httpClient.BaseAddress.ToString()
            };
        }

        /// <summary>
        /// Only the URL and token are checked here; the HttpClient is handed to the API client as
        /// given.
        /// </summary>
        [Obsolete("Use Constructor with Http Client instead")]
        public EingangClient(Uri connectionZKService, HttpClient httpClient, string authenticationToken, bool isJWT)
        {
            if (connectionZKService == null)
                throw new ArgumentNullException(nameof(connectionZKService));

            if (string.IsNullOrWhiteSpace(authenticationToken))
                throw new ArgumentNullException(nameof(authenticationToken));

            this._Client = new EingangApiClient(httpClient)
            {
                BaseUrl = connectionZKService.ToString(),
                AuthenticationToken = authenticationToken,
                IsJwt = isJWT,
            };
        }

        #endregion


        #region Functions

        public EingangModel Get(System.Guid eingangId)
        {
            // Guid.Empty is reported as ArgumentNullException, so an unset id never reaches the
            // service.
            if (System.Guid.Empty == eingangId)
                throw new ArgumentNullException(nameof(eingangId));

            return this._Client.Get(eingangId);
        }

        public EingangModel[] GetAll()
            => this._Client.GetAll().ToArray();

        [Obsolete("Use AddV2")]
        public EingangModel Add(EingangModel eingangModel)
        {
            if (eingangModel == null)
                throw new ArgumentNullException(nameof(eingangModel));

            return this._Client.Add(eingangModel);
        }

        /// <summary>
        /// Takes a dedicated request model instead of an EingangModel but returns the created
        /// EingangModel from the service; a null request throws before sending.
        /// </summary>
        public EingangModel AddV2(EingangAddRequestApiModel apiRequest)
        {
            if (apiRequest == null)
                throw new ArgumentNullException(nameof(apiRequest));

            return this._Client.AddV2(apiRequest);
        }

        /// <summary>
        /// Returns the service's copy of the edited record, so callers should continue with the
        /// result rather than their argument.
        /// </summary>
        public EingangModel Edit(EingangModel eingangModel)
        {
            if (eingangModel == null)
                throw new ArgumentNullException(nameof(eingangModel));

            return this._Client.Edit(eingangModel);
        }

        /// <summary>
        /// Void, so success is signalled only by the absence of an exception; Guid.Empty is
        /// rejected first.
        /// </summary>
        public void Delete(System.Guid eingangId)
        {
            if (System.Guid.Empty == eingangId)
                throw new ArgumentNullException(nameof(eingangId));

            this._Client.Delete(eingangId);
        }

        #endregion

    }
}
