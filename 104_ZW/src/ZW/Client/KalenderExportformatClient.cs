using System;
using System.Collections.Generic;
using System.Net.Http;
using ZW.Client.Interfaces;
using ZW.Service.NSwag;
using RENBETIX.Extensions.ClientCore.Abstracts;
using RENBETIX.Extensions.ClientCore.Extensions;
using Newtonsoft.Json;

namespace ZW.Client
{
    /// <summary>
    /// Provides operations for KalenderExportformat-resource.
    /// </summary>
    public class KalenderExportformatClient
    {
        /// <summary>
        /// This class has only the token-based constructor, so callers must always supply a URI and
        /// a token.
        /// </summary>
        private readonly KalenderExportformatApiClient _Client;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="connectionZWService">ZWService connection</param>
        /// <param name="httpClient">Client for HttpRequestResponse</param>
        /// <param name="authenticationToken">Token for auth</param>
        /// <param name="isJWT">indicates if token is a JSON WebToken</param>
        public KalenderExportformatClient(Uri connectionZWService,
                                          HttpClient httpClient,
                                          string authenticationToken,
                                          bool isJWT)
        {
            if (connectionZWService == null)
                throw new ArgumentNullException(nameof(connectionZWService));

            // A blank token is rejected. The HttpClient is passed on without a check.
            if (string.IsNullOrWhiteSpace(authenticationToken))
                throw new ArgumentNullException(nameof(authenticationToken));

            this._Client = new KalenderExportformatApiClient(httpClient)
            {
                BaseUrl = connectionZWService.ToString(),
                AuthenticationToken = authenticationToken,
                IsJwt = isJWT
            };
        }

        /// <summary>
        /// Does <see cref="M:ZW.Service.NSwag.KalenderExportformatApiClient.GetAll()"/>
        /// </summary>
        /// <returns>Collection of <see cref="ZW.Service.NSwag.KalenderExportformatModel"/></returns>
        public ICollection<KalenderExportformatModel> GetAll()
        {
            // The generated collection is returned as it is, with no copy made.
            return this._Client.GetAll();
        }


        /// <summary>
        /// Does <see cref="M:ZW.Service.NSwag.KalenderExportformatApiClient.Add(ZW.Service.NSwag.KalenderExportformatModel model)"/>
        /// </summary>
        /// <param name="model">model</param>
        public void Add(KalenderExportformatModel model)
        {
            // Null is rejected here before the add request is sent.
            if (model == null)
                throw new ArgumentNullException(nameof(model));

            this._Client.Add(model);
        }

        /// <summary>
        /// Does <see cref="M:ZW.Service.NSwag.KalenderExportformatApiClient.Get(System.Guid id)"/>
        /// </summary>
        /// <param name="id">id</param>
        /// <returns>An <see cref="ZW.Service.NSwag.KalenderExportformatModel"/></returns>
        public KalenderExportformatModel Get(Guid id)
        {
            // The id is not checked, so Guid.Empty reaches the service.
            return this._Client.Get(id);
        }

        /// <summary>
        /// Does <see cref="M:ZW.Service.NSwag.KalenderExportformatApiClient.Edit(ZW.Service.NSwag.KalenderExportformatModel model)"/>
        /// </summary>
        /// <param name="model">model</param>
        public void Edit(KalenderExportformatModel model)
        {
            // Null is rejected here before the edit request is sent.
            if (model == null)
                throw new ArgumentNullException(nameof(model));

            this._Client.Edit(model);
        }

        /// <summary>
        /// Does <see cref="M:ZW.Service.NSwag.KalenderExportformatApiClient.Delete(System.Guid id)"/>
        /// </summary>
        /// <param name="id">id</param>

        public void Delete(Guid id)
        {
            // The id is not checked, so Guid.Empty reaches the service.
            this._Client.Delete(id);
        }
    }
}
