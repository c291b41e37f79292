/*
 * Wraps a generated mandant API client so callers can remove mandants that are no longer used,
 * authorised by a mandant token. The container-facing constructor first hands the HttpClient to
 * the shared customization step for this client type and then takes the base URL from the client's
 * BaseAddress. The obsolete constructors instead take the URL explicitly, and one of them also
 * takes a bearer token and a JWT flag. Each delete method validates its tokens, builds a request
 * object and makes one synchronous call on the stored API client.
 */
using System;
using System.Linq;
using System.Net.Http;
using Microsoft.Extensions.DependencyInjection;
using RENBETIX.Extensions.ClientCore.Extensions;
using Authentication.Service.NSwag;
using Authentication.Client.Interfaces;

namespace Authentication.Client
{
    /// <summary>
    /// Api for Admin Mandant Config
    /// </summary>
    public class AuthMandantClient
    {
        #region Values
        /// <summary>
        /// Created once in a constructor and shared by all delete methods; its BaseUrl decides
        /// which service instance receives every request.
        /// </summary>
        private readonly MandantApiClient _Client;

        #endregion

        #region Constructors
        [ActivatorUtilitiesConstructor]
        public AuthMandantClient(HttpClient httpClient, IServiceProvider serviceProvider)
        {
            if (httpClient is null)
                throw new ArgumentNullException(nameof(httpClient));

            if (serviceProvider is null)
                throw new ArgumentNullException(nameof(serviceProvider));

            // Must run before BaseAddress is read below; if BaseAddress is still null afterwards,
            // ToString throws a NullReferenceException.
            serviceProvider.CustomizeHttpClient<AuthMandantClient, IAuthenticationHttpClientBuilder>(httpClient);

            _Client = new MandantApiClient(httpClient)
            {
                BaseUrl = httpClient.BaseAddress.ToString()
            };
        }

        [Obsolete("Use constructor with httpClient instead")]
        public AuthMandantClient(Uri connectionAuthenticationService, HttpClient httpClient, string authenticationToken, bool isJWT)
        {
            if (connectionAuthenticationService is null)
                throw new ArgumentNullException(nameof(connectionAuthenticationService));

            _Client = new MandantApiClient(httpClient)
            {
                BaseUrl = connectionAuthenticationService.ToString(),
                AuthenticationToken = authenticationToken,
                IsJwt = isJWT
            };
        }

        [Obsolete("Use constructor with httpClient instead")]

        public AuthMandantClient(Uri connectionAuthenticationService, HttpClient httpClient)
        {
            if (connectionAuthenticationService is null)
                throw new ArgumentNullException(nameof(connectionAuthenticationService));

            _Client = new MandantApiClient(httpClient)
            {
                BaseUrl = connectionAuthenticationService.ToString()
            };
        }
        #endregion

        #region Methods
        /// <summary>
        /// Deletes all no more used mandants by using a valid mandant token
        /// </summary>
        /// <param name="mandantToken">Mandant Token of this function</param>
        public MandantResponseDeleteByToken DeleteByTokenV2(string mandantToken)
        {
            // Whitespace-only tokens are rejected too, still reported as ArgumentNullException.
            if (string.IsNullOrWhiteSpace(mandantToken))
                throw new ArgumentNullException(nameof(mandantToken));

            var o = new MandantRequestDeleteByTokenV2
            {
                MandantToken = mandantToken
            };
            // The V3 call takes the same V2 request shape that the obsolete overload below builds,
            // and its typed response is returned as is.
            return _Client.DeleteByTokenV3(o);
        }

        [Obsolete]
        public string[] DeleteByToken(string mandantToken)
        {
            if (string.IsNullOrWhiteSpace(mandantToken))
                throw new ArgumentNullException(nameof(mandantToken));

            var o = new MandantRequestDeleteByTokenV2
            {
                MandantToken = mandantToken
            };
            // The returned strings are copied into an array, so the caller gets a fixed snapshot.
            return _Client.DeleteByTokenV2(o).ToArray();
        }

        [Obsolete]
        public string[] DeleteByToken(string mandantToken, string authToken)
        {
            // authToken is checked first, so when both tokens are blank the exception names
            // authToken.
            if (string.IsNullOrWhiteSpace(authToken))
                throw new ArgumentNullException(nameof(authToken));
            if (string.IsNullOrWhiteSpace(mandantToken))
                throw new ArgumentNullException(nameof(mandantToken));

            var o = new MandantRequestDeleteByToken
            {
                AuthToken = authToken,
                MandantToken = mandantToken
            };
            return _Client.DeleteByToken(o).ToArray();
        }
        #endregion
    }
}
