using System;
using System.Collections.Generic;
using Microsoft.Extensions.DependencyInjection;
using System.Net.Http;
using ZW.Client.Interfaces;
using ZW.Service.NSwag;
using RENBETIX.Extensions.ClientCore.Abstracts;
using RENBETIX.Extensions.ClientCore.Extensions;
using Newtonsoft.Json;

namespace ZW.Client
{
    /// <summary>
    /// Provides operations for KalenderExportformatEintrag-resource.
    /// </summary>
    public class KalenderExportformatEintragClient
    {
        /// <summary>
        /// Only the token-based constructor exists, so a URI and a token are always required.
        /// </summary>
        private readonly KalenderExportformatEintragApiClient _Client;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="connectionZWService">ZWService connection</param>
        /// <param name="httpClient">Client for HttpRequestResponse</param>
        /// <param name="authenticationToken">Token for auth</param>
        /// <param name="isJWT">indicates if token is a JSON WebToken</param>
        public KalenderExportformatEintragClient(Uri connectionZWService,
                                                 HttpClient httpClient,
                                                 string authenticationToken,
                                                 bool isJWT)
        {
            if (connectionZWService == null)
                throw new ArgumentNullException(nameof(connectionZWService));

            // A blank token is rejected. The HttpClient is passed on without a check.
            if (string.IsNullOrWhiteSpace(authenticationToken))
                throw new ArgumentNullException(nameof(authenticationToken));

            this._Client = new KalenderExportformatEintragApiClient(httpClient)
            {
                BaseUrl = connectionZWService.ToString(),
                AuthenticationToken = authenticationToken,
                IsJwt = isJWT
            };
        }

        /// <summary>
        /// Does <see cref="M:ZW.Service.NSwag.KalenderExportformatEintragApiClient.GetAll()"/>
        /// </summary>
        /// <returns>Collection of <see cref="ZW.Service.NSwag.KalenderExportformatEintragModel"/></returns>
        public ICollection<KalenderExportformatEintragModel> GetAll()
        {
            // The generated collection is returned directly, with no copy made.
            return this._Client.GetAll();
        }

        /// <summary>
        /// Does <see cref="M:ZW.Service.NSwag.KalenderExportformatEintragApiClient.GetCreateModel()"/>
        /// </summary>
        /// <returns>An <see cref="ZW.Service.NSwag.KalenderExportformatEintragCreateModel"/></returns>
        public KalenderExportformatEintragCreateModel GetCreateModel()
        {
            return this._Client.GetCreateModel();
        }


        /// <summary>
        /// Does <see cref="M:ZW.Service.NSwag.KalenderExportformatEintragApiClient.Add(ZW.Service.NSwag.KalenderExportformatEintragModel model)"/>
        /// </summary>
        /// <param name="model">model</param>
        public void Add(KalenderExportformatEintragModel model)
        {
            // Null is rejected before the add request is sent.
            if (model == null)
                throw new ArgumentNullException(nameof(model));

            this._Client.Add(model);
        }

        /// <summary>
        /// Does <see cref="M:ZW.Service.NSwag.KalenderExportformatEintragApiClient.Get(System.Guid id)"/>
        /// </summary>
        /// <param name="id">id</param>
        /// <returns>An <see cref="ZW.Service.NSwag.KalenderExportformatEintragModel"/></returns>
        public KalenderExportformatEintragModel Get(Guid id)
        {
            // The id is not checked, so Guid.Empty goes to the service.
            return this._Client.Get(id);
        }

        /// <summary>
        /// Does <see cref="M:ZW.Service.NSwag.KalenderExportformatEintragApiClient.Edit(ZW.Service.NSwag.KalenderExportformatEintragModel model)"/>
        /// </summary>
        /// <param name="model">model</param>
        public void Edit(KalenderExportformatEintragModel model)
        {
            // Null is rejected before the edit request is sent.
            if (model == null)
                throw new ArgumentNullException(nameof(model));

            this._Client.Edit(model);
        }

        /// <summary>
        /// Does <see cref="M:ZW.Service.NSwag.KalenderExportformatEintragApiClient.Delete(System.Guid id)"/>
        /// </summary>
        /// <param name="id">id</param>
        public void Delete(Guid id)
        {
            // The id is not checked, so Guid.Empty goes to the service.
            this._Client.Delete(id);
        }
    }
}
