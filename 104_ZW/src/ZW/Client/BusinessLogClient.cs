/*
 * Reads and writes business log entries through the generated BusinessLogApiClient. Construction
 * follows the same two paths as BuchungaktionClient: a dependency-injection constructor that
 * customises the HttpClient and uses its base address, and an Obsolete one that takes an explicit
 * address, token and JWT flag. GetAll and Add each reject a null request model before forwarding
 * it.
 */
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Net.Http;
using RENBETIX.Extensions.ClientCore.Extensions;
using ZW.Client.Interfaces;
using ZW.Service.NSwag;

namespace ZW.Client
{
    public class BusinessLogClient
    {
        private readonly BusinessLogApiClient _Client;

        [ActivatorUtilitiesConstructor]
        public BusinessLogClient(HttpClient httpClient, IServiceProvider serviceProvider)
        {
            if (httpClient == null)
                throw new ArgumentNullException(nameof(httpClient));

            if (serviceProvider == null)
                throw new ArgumentNullException(nameof(serviceProvider));

            // Must come before the BaseUrl assignment below, which reads BaseAddress from the same
            // client and needs it to be non-null at that point.
            serviceProvider.CustomizeHttpClient<BusinessLogClient, IZWClientCoreHttpClientBuilder>(httpClient);

            _Client = new BusinessLogApiClient(httpClient)
            {
                BaseUrl = httpClient.BaseAddress.ToString()
            };
        }

        [Obsolete("Use Constructor with HttpClient instead")]
        public BusinessLogClient(Uri connectionZWService, HttpClient httpClient, string authenticationToken, bool isJWT)
        {
            if (connectionZWService == null)
                throw new ArgumentNullException(nameof(connectionZWService));

            if (string.IsNullOrWhiteSpace(authenticationToken))
                throw new ArgumentNullException(nameof(authenticationToken));

            _Client = new BusinessLogApiClient(httpClient)
            {
                BaseUrl = connectionZWService.ToString(),
                AuthenticationToken = authenticationToken,
                IsJwt = isJWT
            };
        }

        public BusinessLogUebersichtModel GetAll(BusinessLogGetAllRequestApiModel request)
        {
            if (request == null)
                throw new ArgumentNullException(nameof(request));

            return _Client.GetAll(request);
        }

        /// <summary>
        /// The request model must not be null, and the method returns nothing to the caller.
        /// </summary>
        public void Add(BusinessLogAddRequestApiModel requestApiModel)
        {
            if (requestApiModel == null)
                throw new ArgumentNullException(nameof(requestApiModel));

            _Client.Add(requestApiModel);
        }
    }
}
