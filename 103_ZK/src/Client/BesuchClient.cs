/*
 * Manages Besuch records through the generated BesuchApiClient: reading one or all, adding,
 * checking out and deleting in bulk. Bulk delete differs from the other operations because it
 * takes a client-side request model. An AutoMapper IMapper converts that model to the API request
 * type before the asynchronous call. The dependency-injection constructor receives the mapper and
 * the obsolete one builds its own, so _Mapper is set on both paths and DeleteAsync can rely on it.
 */
using AutoMapper;
using RENBETIX.Extensions.ClientCore.Extensions;
using System;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using ZK.Client.Interfaces;
using ZK.Client.Models.Besuch;
using ZK.Service.NSwag;

namespace ZK.Client
{
    public class BesuchClient
    {
        #region Properties
        
        private readonly BesuchApiClient _Client;
        
        /// <summary>
        /// Used only by DeleteAsync to turn BesuchDeleteAllRequestApiClientModel into
        /// BesuchDeleteAllRequestApiModel.
        /// </summary>
        private readonly IMapper _Mapper;

        #endregion
        #region Constructors

        [Microsoft.Extensions.DependencyInjection.ActivatorUtilitiesConstructor]
        public BesuchClient(HttpClient httpClient, IServiceProvider serviceProvider, IMapper mapper)
        {
            if (httpClient == null)
                throw new ArgumentNullException(nameof(httpClient));

            if (serviceProvider == null)
                throw new ArgumentNullException(nameof(serviceProvider));

            // Checked before any HTTP setup, so a missing mapper fails construction before the API
            // client is created.
            this._Mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));

            serviceProvider.CustomizeHttpClient<BesuchApiClient, IZKClientCoreHttpClientBuilder>(httpClient);

            // BaseUrl comes from the HttpClient's BaseAddress, which must be set before this
            // constructor runs.
            this._Client = new BesuchApiClient(httpClient)
            {
                BaseUrl = httpClient.BaseAddress.ToString()
            };
        }

        /// <summary>
        /// This constructor takes no mapper, so it builds one from the client's own delete-all profile.
        /// </summary>
        [Obsolete("Use Constructor with Http Client instead")]
        public BesuchClient(Uri connectionZKService, HttpClient httpClient, string authenticationToken, bool isJWT)
        {
            if (connectionZKService == null)
                throw new ArgumentNullException(nameof(connectionZKService));

            if (string.IsNullOrWhiteSpace(authenticationToken))
                throw new ArgumentNullException(nameof(authenticationToken));

            this._Client = new BesuchApiClient(httpClient)
            {
                BaseUrl = connectionZKService.ToString(),
                AuthenticationToken = authenticationToken,
                IsJwt = isJWT,
            };
            this._Mapper = new MapperConfiguration(cfg => cfg.AddProfile<MappingProfiles.Besuch.BesuchDeleteAllRequestApiModelProfile>()).CreateMapper();
        }

        #endregion

        #region Functions

        public BesuchModel Get(System.Guid besuchId)
        {
            if (System.Guid.Empty == besuchId)
                throw new ArgumentNullException(nameof(besuchId));

            return this._Client.Get(besuchId);
        }

        public BesuchModel[] GetAll()
            => this._Client.GetAll().ToArray();

        public BesuchModel Add(BesuchModel besuchModel)
        {
            if (besuchModel == null)
                throw new ArgumentNullException(nameof(besuchModel));

            return this._Client.Add(besuchModel);
        }

        /// <summary>
        /// An empty id is rejected locally; the returned BesuchModel is the one the service reports
        /// after checkout.
        /// </summary>
        public BesuchModel Checkout(System.Guid besuchId)
        {
            if (System.Guid.Empty == besuchId)
                throw new ArgumentNullException(nameof(besuchId));

            return this._Client.Checkout(besuchId);
        }

        public async Task DeleteAsync(BesuchDeleteAllRequestApiClientModel request, CancellationToken cancellationToken)
        {
            if (request == null)
                throw new ArgumentNullException(nameof(request));

            // Mapping sits inside the try, so mapping errors and API errors both pass through
            // HandleClientException, and whatever that returns is thrown in place of the original
            // exception.
            try
            {
                var mapped = this._Mapper.Map<BesuchDeleteAllRequestApiModel>(request);

                // ConfigureAwait(false) keeps the continuation off any captured synchronization
                // context; the cancellation token is passed straight to the API client.
                await this._Client.DeleteAllAsync(mapped, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw ex.HandleClientException();
            }
        }

        #endregion
    }
}
