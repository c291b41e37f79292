/*
 * Wraps ZKApiClient with argument checks for the door-controller operations of the ZK service. The
 * HttpClient constructor first lets the builder customize the HttpClient, then takes its
 * BaseAddress as the API client's BaseUrl. The obsolete constructor instead sets the base URL, the
 * token and the JWT flag directly. The other methods check their tokens, throwing
 * ArgumentNullException for null, empty or blank values before any request is sent, and then
 * forward to the ZKApiClient method of the same name.
 */
using System;
using System.Linq;
using System.Net.Http;
using Microsoft.Extensions.DependencyInjection;
using RENBETIX.Extensions.ClientCore.Extensions;
using ZK.Client.Interfaces;
using ZK.Service.NSwag;

namespace ZK.Client
{
    /// <summary>
    /// The door controllers of the ZK service as a device registers with them: list and look-up, the MAT or
    /// external token a controller is linked with, and the public key its permission profiles are signed for.
    /// </summary>
    public class ZKClient
    {
        private readonly ZKApiClient _Client;

        /// <summary>
        /// Marks this as the constructor that ActivatorUtilities picks when it creates ZKClient
        /// from the container, since the class has two public constructors.
        /// </summary>
        [ActivatorUtilitiesConstructor]
        public ZKClient(HttpClient httpClient, IServiceProvider serviceProvider)
        {
            if (httpClient == null) throw new ArgumentNullException(nameof(httpClient));
            if (serviceProvider == null) throw new ArgumentNullException(nameof(serviceProvider));

            // This must run before BaseAddress is read below, so that a base address set by the
            // builder becomes BaseUrl. If BaseAddress is still null afterwards, ToString throws
            // NullReferenceException.
            serviceProvider.CustomizeHttpClient<ZKClient, IZKClientCoreHttpClientBuilder>(httpClient);
            _Client = new ZKApiClient(httpClient)
            {
                BaseUrl = httpClient.BaseAddress.ToString(),
            };
        }

        /// <summary>
        /// Here httpClient is not checked and the builder is not applied; the token and isJWT reach
        /// ZKApiClient as given.
        /// </summary>
        [Obsolete("Use Constructor with Http Client instead")]
        public ZKClient(Uri connectionZKService, HttpClient httpClient, string authenticationToken, bool isJWT)
        {
            if (connectionZKService == null) throw new ArgumentNullException(nameof(connectionZKService));
            if (string.IsNullOrWhiteSpace(authenticationToken)) throw new ArgumentNullException(nameof(authenticationToken));

            _Client = new ZKApiClient(httpClient)
            {
                BaseUrl = connectionZKService.ToString(),
                AuthenticationToken = authenticationToken,
                IsJwt = isJWT
            };
        }

        /// <summary>
        /// A null collection from the service stays null rather than becoming an empty array.
        /// </summary>
        public ZkmTuercontrollerModel[] GetAllTuercontrollerV2()
            => _Client.GetAllTuercontrollerV2()?.ToArray();

        public ZkmTuercontrollerModel GetTuercontrollerV2(string tuercontrollerToken)
        {
            if (string.IsNullOrWhiteSpace(tuercontrollerToken)) throw new ArgumentNullException(nameof(tuercontrollerToken));

            return _Client.GetTuercontrollerV2(tuercontrollerToken);
        }

        [Obsolete("Abwärtskompatibilität. Use AddExternalTokenForTuercontroller")]
        public string AddMATForTuercontrollerV2(string tuercontrollerToken, string mandantAccessToken, string externalToken)
        {
            if (string.IsNullOrWhiteSpace(tuercontrollerToken)) throw new ArgumentNullException(nameof(tuercontrollerToken));
            if (string.IsNullOrWhiteSpace(mandantAccessToken)) throw new ArgumentNullException(nameof(mandantAccessToken));

            // externalToken is not checked, so a null or blank value is sent as it is.
            return _Client.AddMATForTuercontrollerV2(tuercontrollerToken, mandantAccessToken, externalToken);
        }

        public string AddExternalTokenForTuercontroller(string tuercontrollerToken, string externalToken)
        {
            if (string.IsNullOrWhiteSpace(tuercontrollerToken)) throw new ArgumentNullException(nameof(tuercontrollerToken));
            if (string.IsNullOrWhiteSpace(externalToken)) throw new ArgumentNullException(nameof(externalToken));

            return _Client.AddExternalTokenForTuercontroller(tuercontrollerToken, externalToken);
        }

        [Obsolete("Abwärtskompatibilität. Use DeleteExternalTokenForTuercontroller")]
        public void DeleteMATForTuercontrollerV2(string tuercontrollerToken)
        {
            if (string.IsNullOrWhiteSpace(tuercontrollerToken)) throw new ArgumentNullException(nameof(tuercontrollerToken));

            _Client.DeleteMATForTuercontrollerV2(tuercontrollerToken);
        }

        public void DeleteExternalTokenForTuercontroller(string tuercontrollerToken)
        {
            if (string.IsNullOrWhiteSpace(tuercontrollerToken)) throw new ArgumentNullException(nameof(tuercontrollerToken));

            _Client.DeleteExternalTokenForTuercontroller(tuercontrollerToken);
        }

        /// <summary>
        /// This call takes no arguments, so there is nothing to check before the request.
        /// </summary>
        public string GetRsaPublicKey()
            => _Client.GetRsaPublicKey();
    }
}
