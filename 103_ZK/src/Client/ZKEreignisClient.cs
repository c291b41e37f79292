/*
 * Wraps EreignisApiClient in a small facade with argument checks. The preferred constructor lets
 * the registered IZKClientCoreHttpClientBuilder customization set the HttpClient's base address,
 * then copies that address into the API client's BaseUrl. The obsolete constructor instead takes
 * the URL and an authentication token directly. Each other method forwards to one call on the
 * wrapped client.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using RENBETIX.Extensions.ClientCore.Extensions;
using Microsoft.Extensions.DependencyInjection;
using ZK.Client.Interfaces;
using ZK.Service.NSwag;

namespace ZK.Client
{
    public class ZKEreignisClient
    {
        private readonly EreignisApiClient _Client;

        [ActivatorUtilitiesConstructor]
        public ZKEreignisClient(HttpClient httpClient, IServiceProvider serviceProvider)
        {
            if (httpClient == null) throw new ArgumentNullException(nameof(httpClient));
            if (serviceProvider == null) throw new ArgumentNullException(nameof(serviceProvider));

            // This must run before BaseUrl is read below, because the customization fills
            // httpClient.BaseAddress. If that address stays null, the ToString call throws a
            // NullReferenceException.
            serviceProvider.CustomizeHttpClient<ZKEreignisClient, IZKClientCoreHttpClientBuilder>(httpClient);
            _Client = new EreignisApiClient(httpClient)
                      {
                          BaseUrl = httpClient.BaseAddress.ToString(),
                      };
        }

        [Obsolete("Use Constructor with Http Client instead")]
        public ZKEreignisClient(Uri connectionZKService, HttpClient httpClient, string authenticationToken, bool isJWT)
        {
            if (connectionZKService == null) throw new ArgumentNullException(nameof(connectionZKService));
            // Only this constructor requires a token. The other constructor sets no
            // AuthenticationToken or IsJwt on the API client.
            if (string.IsNullOrWhiteSpace(authenticationToken)) throw new ArgumentNullException(nameof(authenticationToken));

            _Client = new EreignisApiClient(httpClient)
                      {
                          BaseUrl = connectionZKService.ToString(),
                          AuthenticationToken = authenticationToken,
                          IsJwt = isJWT
                      };
        }

        public EreignisModel Get(Guid ereignisId)
        {
            // Guid.Empty counts as missing and is reported as an ArgumentNullException, so no
            // request is sent for the empty id.
            if (Guid.Empty == ereignisId) throw new ArgumentNullException(nameof(ereignisId));

            return _Client.Get(ereignisId);
        }

        public EreignisGetAllResponseModel GetAll(EreignisGetAllRequestApiModel requestApiModel)
        {
            if (requestApiModel == null) throw new ArgumentNullException(nameof(requestApiModel));

            // GetAll maps to the API client's GetAllV2 call, not to a method named GetAll.
            return _Client.GetAllV2(requestApiModel);
        }

        /// <summary>
        /// This method and the pass-through methods after it do no argument checks of their own.
        /// </summary>
        public EreignisRawStatusModel GetEreignisRawStatus(string serviceToken)
        {
            return _Client.GetEreignisRawStatus(serviceToken);
        }

        public int ImportEventsFromDataHub(string serviceToken, DataModel[] data)
        {
            return _Client.ImportEventFromDataHub(serviceToken, data);
        }

        public EreignisGetAllExistingDatastoreTokenApiResponseModel GetAllExistingDatastoreToken(EreignisGetAllExistingDatastoreTokenApiRequestModel request)
        {
            return _Client.GetAllExistingDatastoreToken(request);
        }

        public async Task<EreignisGetAllExistingDatastoreTokenApiResponseModel> GetAllExistingDatastoreTokenAsync(EreignisGetAllExistingDatastoreTokenApiRequestModel request)
        {
            // ConfigureAwait(false) lets the continuation resume without returning to the caller's
            // synchronization context.
            return await _Client.GetAllExistingDatastoreTokenAsync(request).ConfigureAwait(false);
        }

        public void Delete(DateTime ereignisseAlterAls)
        {
            _Client.Delete(ereignisseAlterAls);
        }
    }
}
