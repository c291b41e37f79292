/*
 * Wraps a generated session API client to ask the authentication service to delete sessions,
 * keeping a given number of days. The container-facing constructor runs the shared HttpClient
 * customization for this type and reads the base URL from BaseAddress afterwards. The obsolete
 * constructor takes the URL, token and JWT flag directly.
 */
using System;
using System.Net.Http;
using Microsoft.Extensions.DependencyInjection;
using Authentication.Client.Interfaces;
using Authentication.Service.NSwag;
using RENBETIX.Extensions.ClientCore.Extensions;

namespace Authentication.Client
{
    public class AuthSessionClient
    {
        private readonly AuthSessionApiClient _Client;

        #region Constructors
        [ActivatorUtilitiesConstructor]
        public AuthSessionClient(HttpClient httpClient, IServiceProvider serviceProvider)
        {
            if (httpClient is null)
                throw new ArgumentNullException(nameof(httpClient));

            if (serviceProvider is null)
                throw new ArgumentNullException(nameof(serviceProvider));

            serviceProvider.CustomizeHttpClient<AuthSessionClient, IAuthenticationHttpClientBuilder>(httpClient);

            _Client = new AuthSessionApiClient(httpClient)
            {
                BaseUrl = httpClient.BaseAddress.ToString()
            };
        }

        [Obsolete("Use constructor with httpClient instead")]
        public AuthSessionClient(Uri connectionAuthenticationService, HttpClient httpClient, string authenticationToken, bool isJWT)
        {
            if (connectionAuthenticationService is null)
            {
                throw new ArgumentNullException(nameof(connectionAuthenticationService));
            }

            // Unlike the obsolete token constructor of the mandant client, a blank token is
            // refused here.
            if (string.IsNullOrWhiteSpace(authenticationToken))
            {
                throw new ArgumentNullException(nameof(authenticationToken));
            }

            _Client = new AuthSessionApiClient(httpClient)
            {
                AuthenticationToken = authenticationToken,
                IsJwt = isJWT,
                BaseUrl = connectionAuthenticationService.ToString()
            };
        }
        #endregion

        #region Methods
        /// <summary>
        /// keepDays is forwarded without checks, so zero or negative values reach the service as
        /// given; the call is synchronous and returns nothing.
        /// </summary>
        public void DeleteAll(int keepDays)
        {
            var o = new AuthSessionRequestDeleteAll
            {
                KeepDays = keepDays,
            };
            _Client.DeleteAll(o);
        }
        #endregion
    }
}
