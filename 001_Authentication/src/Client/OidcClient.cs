/*
 * Implements the request-cache cleanup by forwarding it to the generated OIDC API client. Its
 * HttpClient is customized and given a base URL in the same way as the other authentication
 * clients.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Authentication.Client.Interfaces;
using Authentication.Service.NSwag;
using RENBETIX.Extensions.ClientCore.Extensions;

namespace Authentication.Client
{
    internal class OidcClient : IOidcClient
    {
        private readonly OidcApiClient _OidcApiClient;

        #region Constructors
        public OidcClient(HttpClient httpClient, IServiceProvider serviceProvider)
        {
            if (httpClient is null)
                throw new ArgumentNullException(nameof(httpClient));

            if (serviceProvider is null)
                throw new ArgumentNullException(nameof(serviceProvider));

            // Keyed on the interface type, matching how this client is registered.
            serviceProvider.CustomizeHttpClient<IOidcClient, IAuthenticationHttpClientBuilder>(httpClient);

            _OidcApiClient = new OidcApiClient(httpClient);
            _OidcApiClient.BaseUrl = httpClient.BaseAddress.ToString();
        }
        #endregion

        #region Methods
        public async Task CleanUpRequestCacheAsync(CancellationToken cancellationToken)
        {
            try
            {
                await _OidcApiClient.CleanUpRequestCacheAsync(cancellationToken).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                // Any failure, including cancellation, is passed to the shared client exception
                // handler, and whatever exception that handler returns is thrown instead.
                throw ex.HandleClientException(null, null);
            }
        }
        #endregion
    }
}
