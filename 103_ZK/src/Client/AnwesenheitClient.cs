/*
 * Exposes Anwesenheit data through the generated AnwesenheitApiClient: listing all entries,
 * reading one by its person reference id, and posting a release event for a person. Both
 * constructors only create and store the inner API client. Every method then forwards a single
 * call to it. GetAll turns the returned sequence into an array, and AddEreignisZutrittFreigeben
 * rejects a null model first.
 */
using RENBETIX.Extensions.ClientCore.Extensions;
using System;
using System.Linq;
using System.Net.Http;
using ZK.Client.Interfaces;
using ZK.Service.NSwag;

namespace ZK.Client
{
    public class AnwesenheitClient
    {
        #region Properties

        private readonly AnwesenheitApiClient _Client;

        #endregion
        #region Constructors

        /// <summary>
        /// ActivatorUtilities uses this constructor when dependency injection creates the client.
        /// </summary>
        [Microsoft.Extensions.DependencyInjection.ActivatorUtilitiesConstructor]
        public AnwesenheitClient(HttpClient httpClient, IServiceProvider serviceProvider)
        {
            if (httpClient == null)
                throw new ArgumentNullException(nameof(httpClient));

            if (serviceProvider == null)
                throw new ArgumentNullException(nameof(serviceProvider));

            // Applied before BaseUrl is copied from httpClient.BaseAddress, which therefore has to
            // be set by this point.
            serviceProvider.CustomizeHttpClient<AnwesenheitClient, IZKClientCoreHttpClientBuilder>(httpClient);

            this._Client = new AnwesenheitApiClient(httpClient)
            {
                BaseUrl = httpClient.BaseAddress.ToString()
            };
        }

        /// <summary>
        /// Obsolete path that sets URL, authentication token and JWT flag directly on the API
        /// client instead of taking them from HttpClient configuration; a blank or whitespace token
        /// is rejected like a null one.
        /// </summary>
        [Obsolete("Use Constructor with Http Client instead")]
        public AnwesenheitClient(Uri connectionZKService, HttpClient httpClient, string authenticationToken, bool isJWT)
        {
            if (connectionZKService == null)
                throw new ArgumentNullException(nameof(connectionZKService));

            if (string.IsNullOrWhiteSpace(authenticationToken))
                throw new ArgumentNullException(nameof(authenticationToken));

            this._Client = new AnwesenheitApiClient(httpClient)
            {
                BaseUrl = connectionZKService.ToString(),
                AuthenticationToken = authenticationToken,
                IsJwt = isJWT,
            };
        }
        #endregion
        #region Functions
        public AnwesenheitModel[] GetAll()
            => this._Client.GetAll().ToArray();

        /// <summary>
        /// The reference id is forwarded as given, with no local check for Guid.Empty.
        /// </summary>
        public AnwesenheitModel Get(Guid refIdPersonAnwesenheit)
            => this._Client.Get(refIdPersonAnwesenheit);

        /// <summary>
        /// Returns the service's boolean result unchanged; a null model fails with
        /// ArgumentNullException before any request is made.
        /// </summary>
        public bool AddEreignisZutrittFreigeben(PersonAnwesenheitModel personAnwesenheitModel)
        {
            if (personAnwesenheitModel == null)
                throw new ArgumentNullException(nameof(personAnwesenheitModel));

            return this._Client.AddEreignisZutrittFreigeben(personAnwesenheitModel);
        }

        #endregion
    }
}
