/*
 * Sends Mitarbeiterkalender update requests to the service in an awaitable and a blocking form of
 * the same call. The DI constructor lets the service provider customise the HttpClient and then
 * reads its base address. The obsolete constructor sets URL, token and JWT flag directly. Both
 * Update methods forward the request model without checking it.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using RENBETIX.Extensions.ClientCore.Extensions;
using Microsoft.Extensions.DependencyInjection;
using ZW.Client.Interfaces;
using ZW.Service.NSwag;

namespace ZW.Client
{
    public class MitarbeiterkalenderClient
    {
        private readonly MitarbeiterkalenderApiClient _Client;

        /// <summary>
        /// ActivatorUtilities picks this constructor when the service provider creates the client.
        /// </summary>
        [ActivatorUtilitiesConstructor]
        public MitarbeiterkalenderClient
           (
               HttpClient httpClient,
               IServiceProvider serviceProvider
           )
        {
            if (httpClient == null) throw new ArgumentNullException(nameof(httpClient));
            if (serviceProvider == null) throw new ArgumentNullException(nameof(serviceProvider));

            // The customisation runs before BaseAddress is read, so any base address set there is
            // the one used; a null BaseAddress makes ToString throw.
            serviceProvider.CustomizeHttpClient<MitarbeiterkalenderClient, IZWClientCoreHttpClientBuilder>(httpClient);
            _Client = new MitarbeiterkalenderApiClient(httpClient)
            {
                BaseUrl = httpClient.BaseAddress.ToString()
            };
        }

        /// <summary>
        /// This path bypasses CustomizeHttpClient; the given Uri alone determines the base URL.
        /// </summary>
        [Obsolete("Use Constructor with HttpClient instead")]
        public MitarbeiterkalenderClient
            (
                Uri connectionZWService, 
                HttpClient httpClient,
                string authenticationToken, 
                bool isJWT
            )
        {
            if (connectionZWService == null) throw new ArgumentNullException(nameof(connectionZWService));
            if (string.IsNullOrWhiteSpace(authenticationToken)) throw new ArgumentNullException(nameof(authenticationToken));

            _Client = new MitarbeiterkalenderApiClient(httpClient)
            {
                BaseUrl = connectionZWService.ToString(),
                AuthenticationToken = authenticationToken,
                IsJwt = isJWT
            };
        }

        /// <summary>
        /// Anstoss Aktualisierung des Bearebitungsstand Mitarbeiterkalenders
        /// kann auch nachträglich ein Sanity-Check sein.
        /// </summary>
        public Task UpdateAsync(MitarbeiterkalenderUpdateRequestApiModel apiRequest, CancellationToken cancellationToken = default)
        {
            // The task is returned without awaiting, and the cancellation token goes straight to
            // the API client.
            return _Client.UpdateAsync(apiRequest, cancellationToken);
        }

        /// <summary>
        /// Anstoss Aktualisierung des Bearebitungsstand Mitarbeiterkalenders
        /// kann auch nachträglich ein Sanity-Check sein.
        /// </summary>
        public void Update(MitarbeiterkalenderUpdateRequestApiModel apiRequest)
        {
            // Blocking counterpart of UpdateAsync, with no cancellation token.
            _Client.Update(apiRequest);
        }
    }
}
