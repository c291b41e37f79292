using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using ZW.Client.Interfaces;
using ZW.Service.NSwag;
using RENBETIX.Extensions.ClientCore.Abstracts;
using RENBETIX.Extensions.ClientCore.Extensions;
using Newtonsoft.Json;

namespace ZW.Client
{
    /// <summary>
    /// Provides operations for Kontoinformation-resource.
    /// </summary>
    public class KontoinformationClient
    {
        /// <summary>
        /// Every public method forwards to this generated API client.
        /// </summary>
        private readonly KontoinformationApiClient _Client;

        /// <summary>
        /// Public Constructor für HttpClientFactory
        /// </summary>
        [ActivatorUtilitiesConstructor]
        public KontoinformationClient(HttpClient httpClient, IServiceProvider serviceProvider)
        {
            #region Paramter prerequisits

            // These checks run before the customization, so missing arguments fail here first.
            if (httpClient == null)
                throw new ArgumentNullException("httpClient");

            if (serviceProvider == null)
                throw new ArgumentNullException("serviceProvider");

            #endregion

            // The HttpClient is customized before it is wrapped.
            serviceProvider.CustomizeHttpClient<KontoinformationClient, IZWClientCoreHttpClientBuilder>(httpClient);

            // No token is set, so authentication depends on the HttpClient. A null BaseAddress
            // makes this line throw.
            this._Client = new KontoinformationApiClient(httpClient)
            {
                BaseUrl = httpClient.BaseAddress.ToString()
            };
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="connectionZWService">ZWService connection</param>
        /// <param name="httpClient">Client for HttpRequestResponse</param>
        /// <param name="authenticationToken">Token for auth</param>
        /// <param name="isJWT">indicates if token is a JSON WebToken</param>
        [Obsolete("Use Constructor with HttpClient instead")]
        public KontoinformationClient(Uri connectionZWService,
                                      HttpClient httpClient,
                                      string authenticationToken,
                                      bool isJWT)
        {
            if (connectionZWService == null)
                throw new ArgumentNullException(nameof(connectionZWService));

            // A blank token is rejected. The HttpClient is passed on without a check.
            if (string.IsNullOrWhiteSpace(authenticationToken))
                throw new ArgumentNullException(nameof(authenticationToken));

            this._Client = new KontoinformationApiClient(httpClient)
            {
                BaseUrl = connectionZWService.ToString(),
                AuthenticationToken = authenticationToken,
                IsJwt = isJWT
            };
        }

        /// <summary>
        /// Does <see cref="M:ZW.Service.NSwag.KontoinformationApiClient.Get(Guid id)"/>
        /// </summary>
        /// <param name="id">identifier</param>
        /// <returns>An <see cref="ZW.Service.NSwag.KontoinformationModel"/></returns>
        public KontoinformationModel Get(Guid id)
        {
            // The id is not checked, so Guid.Empty reaches the service.
            return this._Client.Get(id);
        }

        /// <summary>
        /// Does <see cref="M:ZW.Service.NSwag.KontoinformationApiClient.GetAll()"/>
        /// </summary>
        /// <returns>Collection of <see cref="ZW.Service.NSwag.KontoinformationModel"/></returns>
        public List<KontoinformationModel> GetAll()
        {
            // The result is copied into a new List, so changes the caller makes to it do not
            // affect the client.
            return this._Client.GetAll()
                               .ToList();
        }

        /// <summary>
        /// Does <see cref="M:ZW.Service.NSwag.KontoinformationApiClient.Add(KontoinformationModel addModel)"/>
        /// </summary>
        /// <param name="addModel">Model to be added.</param>
        public void Add(KontoinformationModel addModel)
        {
            // No null check is made here, unlike the Add methods of other clients, so null reaches
            // the generated client.
            this._Client.Add(addModel);
        }

        /// <summary>
        /// Does <see cref="M:ZW.Service.NSwag.KontoinformationApiClient.Edit(KontoinformationModel editModel)"/>
        /// </summary>
        /// <param name="editModel">Model to be edited.</param>
        public void Edit(KontoinformationModel editModel)
        {
            // No null check is made here, so null reaches the generated client.
            this._Client.Edit(editModel);
        }

        /// <summary>
        /// Does <see cref="M:ZW.Service.NSwag.KontoinformationApiClient.Delete(Guid id)"/>
        /// </summary>
        /// <param name="id">identifier</param>
        public void Delete(Guid id)
        {
            this._Client.Delete(id);
        }

        /// <summary>
        /// Does <see cref="M:ZW.Service.NSwag.KontoinformationApiClient.GetMessageStringForMitarbeiter(Guid refIdMitarbeiter)"/>
        /// </summary>
        /// <param name="refIdMitarbeiter">refIdMitarbeiter</param>
        /// <returns>An string with all KontoinformationMessages contains characters in mitarbeiterkategoriesmessage.</returns>
        public string GetMessageStringForMitarbeiter(Guid refIdMitarbeiter)
        {
            // The id is not checked, so Guid.Empty goes to the service.
            return this._Client.GetMessageStringForMitarbeiter(refIdMitarbeiter);
        }

        /// <summary>
        /// Does <see cref="M:ZW.Service.NSwag.KontoinformationApiClient.GetKontoinformationenForMitarbeiter(Guid mitarbeiterId)"/>
        /// </summary>
        /// <param name="mitarbeiterId">The identifier from Mitarbeiter.</param>
        /// <returns>A List of <see cref="ZW.Service.NSwag.KontoinformationMitarbeiterModel"/></returns>
        public List<KontoinformationMitarbeiterModel> GetKontoinformationenForMitarbeiter(Guid mitarbeiterId)
        {
            // The result is copied into a new List before it is returned.
            return this._Client.GetKontoinformationenForMitarbeiter(mitarbeiterId)
                               .ToList();
        }

    }
}
