/*
 * Wraps a generated application HTTP client behind IApplicationApiClient and converts between the
 * client-layer models and the generated request and response types with AutoMapper. The
 * constructor customizes the injected HttpClient and then builds the generated client on it,
 * taking its base URL from the HttpClient. Each method follows the same path: map the request if
 * there is one, await the generated call, map the result back, and pass any exception through
 * HandleClientException before rethrowing.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using RENBETIX.Extensions.ClientCore.Extensions;
using Microsoft.Extensions.DependencyInjection;
using ZK.Client.Interfaces.Clients;
using ZK.Client.Models.Application;

namespace ZK.Client.ApiClients
{
    internal class ApplicationApiClient : IApplicationApiClient
    {
        /// <summary>
        /// Converts client-layer models to and from the generated types; it is injected and never
        /// null after construction.
        /// </summary>
        private readonly IMapper _Mapper;
        private readonly Service.NSwag.ApplicationApiClient _ApplicationApiClient;

        public ApplicationApiClient(HttpClient httpClient, IServiceProvider serviceProvider, IMapper mapper)
        {
            if (httpClient == null)
            {
                throw new ArgumentNullException(nameof(httpClient));
            }

            if (serviceProvider == null)
            {
                throw new ArgumentNullException(nameof(serviceProvider));
            }

            _Mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
            serviceProvider.CustomizeHttpClient<IApplicationApiClient, Interfaces.IZKClientCoreHttpClientBuilder>(httpClient);

            _ApplicationApiClient = new Service.NSwag.ApplicationApiClient(httpClient);
            _ApplicationApiClient.BaseUrl = httpClient.BaseAddress.ToString();
        }

        public async Task<ApplicationGetAllForGridResponseApiClientModel> GetAllForGridAsync(CancellationToken cancellationToken)
        {
            try
            {
                // ConfigureAwait(false) keeps the continuation off any captured synchronization
                // context.
                var result = await _ApplicationApiClient.GetAllForGridAsync(cancellationToken).ConfigureAwait(false);
                return _Mapper.Map<ApplicationGetAllForGridResponseApiClientModel>(result);
            }
            catch(Exception ex)
            {
                // The catch is for Exception, so cancellation and mapping failures also go through
                // HandleClientException, and whatever it returns is what the caller sees thrown.
                throw ex.HandleClientException();
            }
        }

        public async Task<ApplicationGetAllResponseApiClientModel> GetAllAsync(CancellationToken cancellationToken)
        {
            try
            {
                var result = await _ApplicationApiClient.GetAllAsync(cancellationToken).ConfigureAwait(false);
                return _Mapper.Map<ApplicationGetAllResponseApiClientModel>(result);
            }
            catch(Exception ex)
            {
                throw ex.HandleClientException();
            }
        }

        public async Task<ApplicationGetResponseApiClientModel> GetByIdAsync(ApplicationGetByIdRequestApiClientModel request, CancellationToken cancellationToken)
        {
            // Checked outside the try, so a null request surfaces as a plain ArgumentNullException
            // and not through HandleClientException.
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            try
            {
                var nswagRequest = _Mapper.Map<Service.NSwag.ApplicationGetByIdRequestApiModel>(request);
                var result = await _ApplicationApiClient.GetByIdAsync(nswagRequest, cancellationToken).ConfigureAwait(false);
                return _Mapper.Map<ApplicationGetResponseApiClientModel>(result);
            }
            catch (Exception ex)
            {
                throw ex.HandleClientException();
            }
        }
    }
}
