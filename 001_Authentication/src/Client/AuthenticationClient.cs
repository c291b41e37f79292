/*
 * Wraps the generated AuthenticationApiClient for MAT sign-in, JWT refresh, transfer-token
 * exchange, the logon URL, the cookie validity and the authentication model. The preferred
 * constructor lets the builder registered for IAuthenticationHttpClientBuilder customize the
 * injected HttpClient, then takes the service's base URL from that client's BaseAddress. Each
 * method rejects missing required strings before anything is sent, then forwards one request
 * object to the matching service operation and returns its result unchanged.
 */
using System;
using System.Net.Http;
using Microsoft.Extensions.DependencyInjection;
using Authentication.Client.Interfaces;
using Authentication.Service.NSwag;
using RENBETIX.Extensions.ClientCore.Extensions;

namespace Authentication.Client
{
    /// <summary>
    /// Sign-in of a MAT, JWT refresh and transfer-token exchange, logon URL and authentication entries of the
    /// Authentication service.
    /// </summary>
    public class AuthenticationClient
    {
        /// <summary>
        /// The one service client every method forwards to. It is set once by whichever constructor
        /// ran and is never replaced.
        /// </summary>
        private readonly AuthenticationApiClient _Client;

        #region Constructors
        /// <summary>
        /// Marks this constructor as the one dependency injection's ActivatorUtilities uses when it
        /// creates the typed client.
        /// </summary>
        [ActivatorUtilitiesConstructor]
        public AuthenticationClient(HttpClient httpClient, IServiceProvider serviceProvider)
        {
            // A null service provider or client fails here, before any customization runs.
            if (httpClient is null)
                throw new ArgumentNullException(nameof(httpClient));

            if (serviceProvider is null)
                throw new ArgumentNullException(nameof(serviceProvider));

            // The builder customizes the HttpClient first. BaseAddress is read only afterwards, on
            // the line below, so the base URL reflects the client as the builder left it.
            serviceProvider.CustomizeHttpClient<AuthenticationClient, IAuthenticationHttpClientBuilder>(httpClient);

            // The base URL is the text of BaseAddress, so requests go wherever the configured
            // client points.
            _Client = new AuthenticationApiClient(httpClient)
            {
                BaseUrl = httpClient.BaseAddress.ToString()
            };
        }

        /// <summary>
        /// Takes the base URL from an explicit Uri instead of the client's BaseAddress. This
        /// constructor applies no registered builder to the HttpClient, and it checks only the Uri
        /// for null.
        /// </summary>
        [Obsolete("Use constructor with httpClient instead")]
        public AuthenticationClient(Uri connectionAuthenticationService, HttpClient httpClient)
        {
            if (connectionAuthenticationService is null)
                throw new ArgumentNullException(nameof(connectionAuthenticationService));

            _Client = new AuthenticationApiClient(httpClient)
            {
                BaseUrl = connectionAuthenticationService.ToString()
            };
        }
        #endregion

        #region Methods
        /// <summary>
        /// Only the secret is required. mandantToken is passed on as given, even when it is null or
        /// empty.
        /// </summary>
        public AuthenticationResponseAuthenticateMAT AuthenticateMATV3(string mandantAccessTokenSecret, string mandantToken)
        {
            // An empty or whitespace-only secret is reported as ArgumentNullException, just as
            // null is, and no request is sent.
            if (string.IsNullOrWhiteSpace(mandantAccessTokenSecret))
                throw new ArgumentNullException(nameof(mandantAccessTokenSecret));

            return _Client.AuthenticateMATV3(new AuthenticationRequestAuthenticateMATV3
            {
                MandantAccessTokenSecret = mandantAccessTokenSecret,
                MandantToken = mandantToken
            });
        }

        /// <summary>
        /// Forwards the JWT to be refreshed and returns the service's string as it comes back.
        /// </summary>
        public string RefreshJWTTokenV2(string jwt)
        {
            // A blank JWT never reaches the service.
            if (string.IsNullOrWhiteSpace(jwt))
                throw new ArgumentNullException(nameof(jwt));

            return _Client.RefreshJWTTokenV2(new AuthenticationRequestRefreshJWTTokenV2 { Jwt = jwt });
        }

        /// <summary>
        /// Exchanges a transfer token for a JWT. A blank token throws before any request is made.
        /// </summary>
        public string GetJWTTokenV2(string transfertoken)
        {
            if (string.IsNullOrWhiteSpace(transfertoken))
                throw new ArgumentNullException(nameof(transfertoken));

            return _Client.GetJWTTokenV2(new AuthenticationRequestGetJWTTokenV2 { Transfertoken = transfertoken });
        }

        /// <summary>
        /// Takes no arguments and sends a request with no body.
        /// </summary>
        public string GetAuthenticationLogonUrlV2()
        {
            return _Client.GetAuthenticationLogonUrlV2();
        }

        /// <summary>
        /// Returns the service's integer as it comes back, without any check or conversion.
        /// </summary>
        public int GetAuthCookieValidity()
        {
            return _Client.GetAuthCookieValidity();
        }

        /// <summary>
        /// Both tokens are required. Either one being null, empty or whitespace throws before the
        /// request is built.
        /// </summary>
        public AuthenticationModelV2 GetAuthenticationModel(string authToken, string refTokenAuthentication)
        {
            if (string.IsNullOrWhiteSpace(authToken))
                throw new ArgumentNullException(nameof(authToken));
            if (string.IsNullOrWhiteSpace(refTokenAuthentication))
                throw new ArgumentNullException(nameof(refTokenAuthentication));

            return _Client.GetAuthenticationModel(new AuthenticationRequestGetAuthenticationModel
            {
                AuthToken = authToken,
                RefTokenAuthentication = refTokenAuthentication
            });
        }
        #endregion
    }
}
