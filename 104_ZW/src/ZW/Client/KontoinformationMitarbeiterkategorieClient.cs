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
    /// Provides operations for KontoinformationMitarbeiterkategorie-resource.
    /// </summary>
    public class KontoinformationMitarbeiterkategorieClient
    {
        /// <summary>
        /// Only the token-based constructor exists for this client.
        /// </summary>
        private readonly KontoinformationMitarbeiterkategorieApiClient _Client;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="connectionZWService">ZWService connection</param>
        /// <param name="httpClient">Client for HttpRequestResponse</param>
        /// <param name="authenticationToken">Token for auth</param>
        /// <param name="isJWT">indicates if token is a JSON WebToken</param>
        public KontoinformationMitarbeiterkategorieClient(Uri connectionZWService,
                                                          HttpClient httpClient,
                                                          string authenticationToken,
                                                          bool isJWT)
        {
            if (connectionZWService == null)
                throw new ArgumentNullException(nameof(connectionZWService));

            // A blank token is rejected. The HttpClient is passed on without a check.
            if (string.IsNullOrWhiteSpace(authenticationToken))
                throw new ArgumentNullException(nameof(authenticationToken));

            this._Client = new KontoinformationMitarbeiterkategorieApiClient(httpClient)
            {
                BaseUrl = connectionZWService.ToString(),
                AuthenticationToken = authenticationToken,
                IsJwt = isJWT
            };
        }

        /// <summary>
        /// Does <see cref="M:ZW.Service.NSwag.KontoinformationMitarbeiterkategorieApiClient.GetUebersichtModel(Guid refIdKontoinformation)"/>
        /// </summary>
        /// <param name="refIdKontoinformation">refIdKontoinformation</param>
        /// <returns>An <see cref="ZW.Service.NSwag.KontoinformationMitarbeiterkategorieUebersichtModel"/></returns>
        public KontoinformationMitarbeiterkategorieUebersichtModel GetUebersichtModel(Guid refIdKontoinformation)
        {
            // The id is not checked, so Guid.Empty goes to the service.
            return this._Client.GetUebersichtModel(refIdKontoinformation);
        }

        /// <summary>
        /// Does <see cref="M:ZW.Service.NSwag.KontoinformationMitarbeiterkategorieApiClient.GetAssignUebersichtModel(Guid refIdKontoinformation)"/>
        /// </summary>
        /// <param name="refIdKontoinformation">refIdKontoinformation</param>
        /// <returns>An <see cref="ZW.Service.NSwag.KontoinformationMitarbeiterkategorieAssignUebersichtModel"/></returns>
        public KontoinformationMitarbeiterkategorieAssignUebersichtModel GetAssignUebersichtModel(Guid refIdKontoinformation)
        {
            return this._Client.GetAssignUebersichtModel(refIdKontoinformation);
        }


        /// <summary>
        /// Does <see cref="M:ZW.Service.NSwag.KontoinformationMitarbeiterkategorieApiClient.AddRange(IEnumerable&lt;KontoinformationMitarbeiterkategorieModel&gt; addModels)"/>
        /// </summary>
        /// <param name="addModels">Modelcollection to be added.</param>
        public void AddRange(IEnumerable<KontoinformationMitarbeiterkategorieModel> addModels)
        {
            // Neither null nor an empty sequence is checked here. Both are passed to the generated
            // client as they are.
            this._Client.AddRange(addModels);
        }

        /// <summary>
        /// Does <see cref="M:ZW.Service.NSwag.KontoinformationMitarbeiterkategorieApiClient.DeleteRange(IEnumerable&lt;Guid&gt; ids)"/>
        /// </summary>
        /// <param name="ids">Collection of identifiers to be deleted.</param>
        public void DeleteRange(IEnumerable<Guid> ids)
        {
            // Neither null nor an empty sequence is checked here. Both are passed on as they are.
            this._Client.DeleteRange(ids);
        }
    }
}
