/*
 * Offers create, read, update and delete for Anwesenheitsbereich records by forwarding to the
 * generated AnwesenheitsbereichApiClient held in a readonly field. Each method checks its argument
 * locally first: models must be non-null and ids must not be Guid.Empty. Both failures are
 * reported as ArgumentNullException, so an invalid call never reaches the network. GetAll copies
 * the returned collection into an array. The client is built either from a configured HttpClient
 * via dependency injection or, on the obsolete path, from an explicit URL and token.
 */
using System;
using System.Linq;
using System.Net.Http;
using RENBETIX.Extensions.ClientCore.Extensions;
using ZK.Client.Interfaces;
using ZK.Service.NSwag;

namespace ZK.Client
{
    public class AnwesenheitsbereichClient
    {
        #region Properties

        private readonly AnwesenheitsbereichApiClient _Client;

        #endregion
        #region Constructors

        /// <summary>
        /// ActivatorUtilities picks this constructor when dependency injection builds the client.
        /// </summary>
        [Microsoft.Extensions.DependencyInjection.ActivatorUtilitiesConstructor]
        public AnwesenheitsbereichClient(HttpClient httpClient, IServiceProvider serviceProvider)
        {
            if (httpClient == null)
                throw new ArgumentNullException(nameof(httpClient));

            if (serviceProvider == null)
                throw new ArgumentNullException(nameof(serviceProvider));

            // Must run before BaseUrl is copied from httpClient.BaseAddress, which has to be set
            // by then.
            serviceProvider.CustomizeHttpClient<AnwesenheitsbereichClient, IZKClientCoreHttpClientBuilder>(httpClient);

            this._Client = new AnwesenheitsbereichApiClient(httpClient)
            {
                BaseUrl = httpClient.BaseAddress.ToString()
            };
        }

        [Obsolete("Use Constructor with Http Client instead")]
        public AnwesenheitsbereichClient(Uri connectionZKService, HttpClient httpClient, string authenticationToken, bool isJWT)
        {
            if (connectionZKService == null)
                throw new ArgumentNullException(nameof(connectionZKService));

            if (string.IsNullOrWhiteSpace(authenticationToken))
                throw new ArgumentNullException(nameof(authenticationToken));

            this._Client = new AnwesenheitsbereichApiClient(httpClient)
            {
                BaseUrl = connectionZKService.ToString(),
                AuthenticationToken = authenticationToken,
                IsJwt = isJWT,
            };
        }

        #endregion

        #region Functions

        /// <exception cref="ArgumentNullException"></exception>
        public AnwesenheitsbereichModel Get(System.Guid anwesenheitsbereichId)
        {
            // Guid.Empty counts as a missing id and is reported as ArgumentNullException, which is
            // the exception the doc comment names.
            if (System.Guid.Empty == anwesenheitsbereichId)
                throw new ArgumentNullException(nameof(anwesenheitsbereichId));

            return this._Client.Get(anwesenheitsbereichId);
        }

        /// <summary>
        /// Liefert alle vorhanden Anwesenheitsbereiche
        /// </summary>
        public AnwesenheitsbereichModel[] GetAll()
            => this._Client.GetAll().ToArray();

        /// <summary>
        /// Returns the model as the service sends it back, not the instance passed in.
        /// </summary>
        public AnwesenheitsbereichModel Add(AnwesenheitsbereichModel anwesenheitsbereichModel)
        {
            if (anwesenheitsbereichModel == null)
                throw new ArgumentNullException(nameof(anwesenheitsbereichModel));

            return this._Client.Add(anwesenheitsbereichModel);
        }

        /// <summary>
        /// Same null rule as Add; the caller should use the returned model, since it is the
        /// service's version after the edit.
        /// </summary>
        public AnwesenheitsbereichModel Edit(AnwesenheitsbereichModel anwesenheitsbereichModel)
        {
            if (anwesenheitsbereichModel == null)
                throw new ArgumentNullException(nameof(anwesenheitsbereichModel));

            return this._Client.Edit(anwesenheitsbereichModel);
        }

        /// <summary>
        /// Same empty-id rule as Get; nothing is returned, so a failure can only surface as an
        /// exception from the API client.
        /// </summary>
        public void Delete(System.Guid anwesenheitsbereichId)
        {
            if (System.Guid.Empty == anwesenheitsbereichId)
                throw new ArgumentNullException(nameof(anwesenheitsbereichId));

            this._Client.Delete(anwesenheitsbereichId);
        }

        #endregion

    }
}
