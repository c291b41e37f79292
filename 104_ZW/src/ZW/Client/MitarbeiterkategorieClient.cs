/*
 * Forwards Mitarbeiterkategorie requests to its API client: reads, Add, Edit, Delete, and checks
 * whether a name or Kuerzel already exists. It has the same two construction paths as the other
 * DI-enabled clients. Every method except GetAll and GetAllWithAssignments validates its input
 * before any request: ids against Guid.Empty, models against null and strings against whitespace.
 * The existence checks take an optional excludedGuid that is sent unchanged.
 */
using System;
using System.Linq;
using System.Net.Http;
using RENBETIX.Extensions.ClientCore.Extensions;
using Microsoft.Extensions.DependencyInjection;
using ZW.Client.Interfaces;
using ZW.Service.NSwag;

namespace ZW.Client
{
    public class MitarbeiterkategorieClient
    {
        /// <summary>
        /// Fixed by the constructor; all methods share its base URL and, on the obsolete path, its
        /// token and JWT flag.
        /// </summary>
        private readonly MitarbeiterkategorieApiClient _Client;

        [ActivatorUtilitiesConstructor]
        public MitarbeiterkategorieClient
           (
               HttpClient httpClient,
               IServiceProvider serviceProvider
           )
        {
            if (httpClient == null) throw new ArgumentNullException(nameof(httpClient));
            if (serviceProvider == null) throw new ArgumentNullException(nameof(serviceProvider));

            // Runs before BaseAddress is read, so the base URL comes from the HttpClient as
            // customised; if it is still null, ToString throws NullReferenceException.
            serviceProvider.CustomizeHttpClient<MitarbeiterkategorieClient, IZWClientCoreHttpClientBuilder>(httpClient);
            _Client = new MitarbeiterkategorieApiClient(httpClient)
            {
                BaseUrl = httpClient.BaseAddress.ToString()
            };
        }

        /// <summary>
        /// Legacy path: the explicit Uri becomes the base URL, and the token and JWT flag are
        /// stored on the API client.
        /// </summary>
        [Obsolete("Use Constructor with HttpClient instead")]
        public MitarbeiterkategorieClient(
            Uri connectionZWService, 
            HttpClient httpClient, 
            string authenticationToken, 
            bool isJWT)
        {
            if (connectionZWService == null) throw new ArgumentNullException(nameof(connectionZWService));
            if (string.IsNullOrWhiteSpace(authenticationToken)) throw new ArgumentNullException(nameof(authenticationToken));

            _Client = new MitarbeiterkategorieApiClient(httpClient)
            {
                BaseUrl = connectionZWService.ToString(),
                AuthenticationToken = authenticationToken,
                IsJwt = isJWT
            };
        }

        public MitarbeiterkategorieModel Get(Guid id)
        {
            // An empty Guid is reported as ArgumentNullException before any request.
            if (Guid.Empty == id) throw new ArgumentNullException(nameof(id));

            return _Client.Get(id);
        }

        public MitarbeiterkategorieModel Add(MitarbeiterkategorieModel mitarbeiterkategorieModel)
        {
            if (mitarbeiterkategorieModel == null) throw new ArgumentNullException(nameof(mitarbeiterkategorieModel));

            return _Client.Add(mitarbeiterkategorieModel);
        }

        public bool ExistsName(string mitarbeiterkategorieName, Guid? excludedGuid = null)
        {
            // Null, empty and whitespace names throw first; excludedGuid is null when omitted and
            // is passed through as is.
            if (string.IsNullOrWhiteSpace(mitarbeiterkategorieName)) throw new ArgumentNullException(nameof(mitarbeiterkategorieName));

            return _Client.ExistsName(mitarbeiterkategorieName, excludedGuid);
        }

        public bool ExistsKuerzel(string mitarbeiterkategorieKuerzel, Guid? excludedGuid = null)
        {
            // Same whitespace guard for the Kuerzel; excludedGuid is forwarded unchanged.
            if (string.IsNullOrWhiteSpace(mitarbeiterkategorieKuerzel)) throw new ArgumentNullException(nameof(mitarbeiterkategorieKuerzel));

            return _Client.ExistsKuerzel(mitarbeiterkategorieKuerzel, excludedGuid);
        }

        public MitarbeiterkategorieModel[] GetAll()
        {
            // The API client's collection is copied into a new array; GetAllWithAssignments does
            // the same.
            return _Client.GetAll().ToArray();
        }

        public MitarbeiterkategorieModel[] GetAllWithAssignments()
        {
            return _Client.GetAllWithAssignments().ToArray();
        }

        public MitarbeiterkategorieModel Edit(MitarbeiterkategorieModel mitarbeiterkategorieModel)
        {
            if (mitarbeiterkategorieModel == null) throw new ArgumentNullException(nameof(mitarbeiterkategorieModel));

            // Returns the model the service sends back, not the instance passed in.
            return _Client.Edit(mitarbeiterkategorieModel);
        }

        public void Delete(Guid mitarbeiterkategorieId)
        {
            // Guid.Empty throws ArgumentNullException; nothing is returned after the delete call.
            if (mitarbeiterkategorieId == Guid.Empty) throw new ArgumentNullException(nameof(mitarbeiterkategorieId));

            _Client.Delete(mitarbeiterkategorieId);
        }
    }
}
