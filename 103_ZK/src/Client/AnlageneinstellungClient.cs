/*
 * Reads the single AnlageneinstellungModel from the service through the generated
 * AnlageneinstellungApiClient, either blocking or asynchronously. Each constructor builds the
 * inner API client once and stores it in a readonly field. Both read methods only delegate to that
 * client and add no logic of their own. The dependency-injection constructor takes the base URL
 * from the HttpClient, while the obsolete one receives the URL, token and JWT flag explicitly.
 */
using RENBETIX.Extensions.ClientCore.Extensions;
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using ZK.Client.Interfaces;
using ZK.Service.NSwag;

namespace ZK.Client
{
    public class AnlageneinstellungClient
    {
        #region Properties

        /// <summary>
        /// Created once by whichever constructor runs and used by both read methods; it is never
        /// replaced afterwards.
        /// </summary>
        private readonly AnlageneinstellungApiClient _Client;

        #endregion

        #region Constructors

        /// <summary>
        /// Tells ActivatorUtilities to pick this constructor when dependency injection creates the
        /// client, since two public constructors exist.
        /// </summary>
        [Microsoft.Extensions.DependencyInjection.ActivatorUtilitiesConstructor]
        public AnlageneinstellungClient(HttpClient httpClient, IServiceProvider serviceProvider)
        {
            if (httpClient == null)
                throw new ArgumentNullException(nameof(httpClient));

            if (serviceProvider == null)
                throw new ArgumentNullException(nameof(serviceProvider));

            // Runs before BaseAddress is read, so any setup it applies to the HttpClient is in
            // place when BaseUrl is taken; BaseAddress must be non-null by then.
            serviceProvider.CustomizeHttpClient<AnlageneinstellungClient, IZKClientCoreHttpClientBuilder>(httpClient);

            this._Client = new AnlageneinstellungApiClient(httpClient)
            {
                BaseUrl = httpClient.BaseAddress.ToString()
            };
        }

        [Obsolete("Use Constructor with Http Client instead")]
        public AnlageneinstellungClient(Uri connectionZKService, HttpClient httpClient, string authenticationToken, bool isJWT)
        {
            if (connectionZKService == null)
                throw new ArgumentNullException(nameof(connectionZKService));

            if (string.IsNullOrWhiteSpace(authenticationToken))
                throw new ArgumentNullException(nameof(authenticationToken));

            this._Client = new AnlageneinstellungApiClient(httpClient)
            {
                BaseUrl = connectionZKService.ToString(),
                AuthenticationToken = authenticationToken,
                IsJwt = isJWT,
            };
        }
        #endregion
        #region functions

        public AnlageneinstellungModel Get()
            => this._Client.Get();

        /// <summary>
        /// ConfigureAwait(false) keeps the continuation off any captured synchronization context,
        /// so the wrapper adds no context switch of its own.
        /// </summary>
        public async Task<AnlageneinstellungModel> GetAsync(CancellationToken cancellationToken)
            => await this._Client.GetAsync(cancellationToken).ConfigureAwait(false);

        #endregion
    }
}
