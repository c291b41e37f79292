/*
 * Provides create, read, update and delete for Betriebsmodus records by delegating to the
 * generated BetriebsmodusApiClient created at construction. Arguments are checked before each
 * call. Null models and Guid.Empty ids throw ArgumentNullException, so no request is sent for
 * them. GetAll returns an array copy of what the service returns.
 */
using RENBETIX.Extensions.ClientCore.Extensions;
using System;
using System.Linq;
using System.Net.Http;
using ZK.Client.Interfaces;
using ZK.Service.NSwag;

namespace ZK.Client
{
    public class BetriebsmodusClient
    {
        #region Properties

        private readonly BetriebsmodusApiClient _Client;

        #endregion
        #region Constructors

        /// <summary>
        /// Chosen by ActivatorUtilities when dependency injection builds the client.
        /// </summary>
        [Microsoft.Extensions.DependencyInjection.ActivatorUtilitiesConstructor]
        public BetriebsmodusClient(HttpClient httpClient, IServiceProvider serviceProvider)
        {
            if (httpClient == null)
                throw new ArgumentNullException(nameof(httpClient));

            if (serviceProvider == null)
                throw new ArgumentNullException(nameof(serviceProvider));

            // Applied to httpClient before its BaseAddress is read; BaseAddress must be non-null
            // at that point.
            serviceProvider.CustomizeHttpClient<BetriebsmodusClient, IZKClientCoreHttpClientBuilder>(httpClient);

            this._Client = new BetriebsmodusApiClient(httpClient)
            {
                BaseUrl = httpClient.BaseAddress.ToString()
            };
        }

        /// <summary>
        /// Obsolete path that sets URL, authentication token and JWT flag directly on the API
        /// client; a whitespace-only token is rejected like a null one.
        /// </summary>
        [Obsolete("Use Constructor with Http Client instead")]
        public BetriebsmodusClient(Uri connectionZKService, HttpClient httpClient, string authenticationToken, bool isJWT)
        {
            if (connectionZKService == null)
                throw new ArgumentNullException(nameof(connectionZKService));

            if (string.IsNullOrWhiteSpace(authenticationToken))
                throw new ArgumentNullException(nameof(authenticationToken));

            this._Client = new BetriebsmodusApiClient(httpClient)
            {
                BaseUrl = connectionZKService.ToString(),
                AuthenticationToken = authenticationToken,
                IsJwt = isJWT,
            };
        }

        #endregion

        #region Functions

        /// <summary>
        /// An id of Guid.Empty is treated as absent and rejected before any request.
        /// </summary>
        public BetriebsmodusModel Get(Guid betriebsmodusId)
        {
            if (Guid.Empty == betriebsmodusId)
                throw new ArgumentNullException(nameof(betriebsmodusId));

            return this._Client.Get(betriebsmodusId);
        }

        public BetriebsmodusModel[] GetAll()
            => this._Client.GetAll().ToArray();

        /// <summary>
        /// Returns the model as created by the service rather than the argument, so values the
        /// service fills in appear only on the result.
        /// </summary>
        public BetriebsmodusModel Add(BetriebsmodusModel betriebsmodusModel)
        {
            if (betriebsmodusModel == null)
                throw new ArgumentNullException(nameof(betriebsmodusModel));

            return this._Client.Add(betriebsmodusModel);
        }

        /// <summary>
        /// Returns the service's version of the edited model, not the argument.
        /// </summary>
        public BetriebsmodusModel Edit(BetriebsmodusModel betriebsmodusModel)
        {
            if (betriebsmodusModel == null)
                throw new ArgumentNullException(nameof(betriebsmodusModel));

            return this._Client.Edit(betriebsmodusModel);
        }

        /// <summary>
        /// Void, so success is signalled only by the absence of an exception; Guid.Empty is
        /// rejected locally.
        /// </summary>
        public void Delete(Guid betriebsmodusId)
        {
            if (Guid.Empty == betriebsmodusId)
                throw new ArgumentNullException(nameof(betriebsmodusId));

            this._Client.Delete(betriebsmodusId);
        }

        #endregion

    }
}
