using Microsoft.Extensions.DependencyInjection;
using System;
using System.Net.Http;
using ZW.Client.Interfaces;
using ZW.Service.NSwag;
// ReSharper disable once CheckNamespace
// ReSharper disable once RedundantUsingDirective
using RENBETIX.Extensions.ClientCore.Abstracts;
using RENBETIX.Extensions.ClientCore.Extensions;
using Newtonsoft.Json;

namespace ZW.Client
{
    /// <summary>
    /// Provides operations for KalenderExport-resource.
    /// </summary>
    public class KalenderExportClient
    {
        /// <summary>
        /// Every public method forwards to this generated API client.
        /// </summary>
        private readonly KalenderExportApiClient _Client;

        /// <summary>
        /// Public Constructor für HttpClientFactory
        /// </summary>
        [ActivatorUtilitiesConstructor]
        public KalenderExportClient(HttpClient httpClient, IServiceProvider serviceProvider)
        {
            #region Paramter prerequisits

            // These checks run before the customization, so missing arguments fail here first.
            if (httpClient == null)
                throw new ArgumentNullException("httpClient");

            if (serviceProvider == null)
                throw new ArgumentNullException("serviceProvider");

            #endregion

            // The HttpClient is customized before it is wrapped.
            serviceProvider.CustomizeHttpClient<KalenderExportClient, IZWClientCoreHttpClientBuilder>(httpClient);

            // No token is set, so authentication depends on how the HttpClient is configured. A
            // null BaseAddress makes this line throw.
            this._Client = new KalenderExportApiClient(httpClient)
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
        public KalenderExportClient(Uri connectionZWService,
                                    HttpClient httpClient,
                                    string authenticationToken,
                                    bool isJWT)
        {
            if (connectionZWService == null)
                throw new ArgumentNullException(nameof(connectionZWService));

            // A blank token is rejected. The HttpClient is passed on without a check.
            if (string.IsNullOrWhiteSpace(authenticationToken))
                throw new ArgumentNullException(nameof(authenticationToken));

            this._Client = new KalenderExportApiClient(httpClient)
            {
                BaseUrl = connectionZWService.ToString(),
                AuthenticationToken = authenticationToken,
                IsJwt = isJWT
            };
        }

        /// <summary>
        /// Does <see cref="M:ZW.Service.NSwag.KalenderExportApiClient.GetCreateModel()"/>
        /// </summary>
        /// <returns>An <see cref="KalenderExportCreateModel"/></returns>
        public KalenderExportCreateModel GetCreateModel()
        {
            return this._Client.GetCreateModel();
        }

        /// <summary>
        /// Does <see cref="M:ZW.Service.NSwag.KalenderExportApiClient.Export(DateTime dateVon, DateTime dateBis, Guid refIdExportformat, string mitarbeitergruppe)"/>
        /// </summary>
        /// <param name="dateVon">dateVon</param>
        /// <param name="dateBis">dateBis</param>
        /// <param name="refIdExportformat">refIdExportformat</param>
        /// <param name="mitarbeitergruppe">mitarbeitergruppe</param>
        /// <returns>An <see cref="KalenderExportModel"/></returns>
        public KalenderExportModel Export(DateTime dateVon, DateTime dateBis, Guid refIdExportformat, string mitarbeitergruppe)
        {
            // No argument is checked here. The order of dateVon and dateBis, Guid.Empty and a null
            // mitarbeitergruppe all go to the service unchanged.
            return this._Client.Export(dateVon, dateBis, refIdExportformat, mitarbeitergruppe);
        }
    }
}
