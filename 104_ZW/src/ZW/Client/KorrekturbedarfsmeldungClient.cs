using System;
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
    /// Provides operations for Korrekturbedarfsmeldung-resource.
    /// </summary>
    public class KorrekturbedarfsmeldungClient
    {
        /// <summary>
        /// Only the token-based constructor exists for this client.
        /// </summary>
        private readonly KorrekturbedarfsmeldungApiClient _Client;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="connectionZWService">ZWService connection</param>
        /// <param name="httpClient">Client for HttpRequestResponse</param>
        /// <param name="authenticationToken">Token for auth</param>
        /// <param name="isJWT">indicates if token is a JSON WebToken</param>
        public KorrekturbedarfsmeldungClient(Uri connectionZWService,
                                             HttpClient httpClient,
                                             string authenticationToken,
                                             bool isJWT)
        {
            if (connectionZWService == null)
                throw new ArgumentNullException(nameof(connectionZWService));

            // A blank token is rejected. The HttpClient is passed on without a check.
            if (string.IsNullOrWhiteSpace(authenticationToken))
                throw new ArgumentNullException(nameof(authenticationToken));

            this._Client = new KorrekturbedarfsmeldungApiClient(httpClient)
            {
                BaseUrl = connectionZWService.ToString(),
                AuthenticationToken = authenticationToken,
                IsJwt = isJWT
            };
        }

        /// <summary>
        /// Does <see cref="M:ZW.Service.NSwag.KorrekturbedarfsmeldungApiClient.Get(Guid id)"/>
        /// </summary>
        /// <param name="id">id</param>
        /// <returns>An <see cref="ZW.Service.NSwag.KorrekturbedarfsmeldungModel"/></returns>
        public KorrekturbedarfsmeldungModel Get(Guid id)
        {
            // Guid.Empty counts as a missing id and is reported as ArgumentNullException.
            if (id == Guid.Empty)
                throw new ArgumentNullException(nameof(id));

            return this._Client.Get(id);
        }

        /// <summary>
        /// Does <see cref="M:ZW.Service.NSwag.KorrekturbedarfsmeldungApiClient.GetStandard"/>
        /// </summary>
        /// <returns>Standard <see cref="ZW.Service.NSwag.StandardKorrekturbedarfsmeldungModel"/></returns>
        public StandardKorrekturbedarfsmeldungModel GetStandard(EreignisIntervallFehlerTypeEnum fehlerType)
        {
            // The enum value is passed on unchecked, so undefined values reach the service.
            return this._Client.GetStandard(fehlerType);
        }

        /// <summary>
        /// Does <see cref="M:ZW.Service.NSwag.KorrekturbedarfsmeldungApiClient.GetAll"/>
        /// </summary>
        /// <returns>Collection of <see cref="ZW.Service.NSwag.KorrekturbedarfsmeldungModel"/></returns>
        public KorrekturbedarfsmeldungModel[] GetAll()
        {
            // The result is copied into an array.
            return this._Client.GetAll()
                               .ToArray();
        }

        /// <summary>
        /// Does <see cref="M:ZW.Service.NSwag.KorrekturbedarfsmeldungApiClient.Add(KorrekturbedarfsmeldungModel addModel)"/>
        /// </summary>
        /// <param name="addModel">addModel</param>
        /// <returns>An <see cref="ZW.Service.NSwag.KorrekturbedarfsmeldungModel"/></returns>
        public KorrekturbedarfsmeldungModel Add(KorrekturbedarfsmeldungModel addModel)
        {
            if (addModel == null)
                throw new ArgumentNullException(nameof(addModel));

            // Per the return type, the service sends back a model for the added entry.
            return this._Client.Add(addModel);
        }

        /// <summary>
        /// Does <see cref="M:ZW.Service.NSwag.KorrekturbedarfsmeldungApiClient.Edit(KorrekturbedarfsmeldungModel editModel)"/>
        /// </summary>
        /// <param name="editModel">editModel</param>
        public KorrekturbedarfsmeldungModel Edit(KorrekturbedarfsmeldungModel editModel)
        {
            if (editModel == null)
                throw new ArgumentNullException(nameof(editModel));

            // The updated model returned by the service is passed back to the caller.
            return this._Client.Edit(editModel);
        }

        /// <summary>
        /// Does <see cref="M:ZW.Service.NSwag.KorrekturbedarfsmeldungApiClient.EditStandard(StandardKorrekturbedarfsmeldungModel editModel)"/>
        /// </summary>
        /// <param name="editModel">editModel</param>
        public void EditStandard(StandardKorrekturbedarfsmeldungModel editModel)
        {
            if (editModel == null)
                throw new ArgumentNullException(nameof(editModel));

            this._Client.EditStandard(editModel);
        }

        /// <summary>
        /// Does <see cref="M:ZW.Service.NSwag.KorrekturbedarfsmeldungApiClient.Delete(Guid id)"/>
        /// </summary>
        /// <param name="id">id</param>
        public void Delete(Guid id)
        {
            // Guid.Empty is rejected before the delete request is sent.
            if (id == Guid.Empty)
                throw new ArgumentNullException(nameof(id));

            this._Client.Delete(id);
        }

        /// <summary>
        /// Quittiert or UnQuittiert a Korrekturbedarfsmeldung
        /// </summary>
        /// <param name="model">model</param>
        public void SetQuittiert(KorrekturbedarfsmeldungQuittierungModel model)
        {
            // No null check is made here, so null reaches the generated client.
            this._Client.SetQuittiert(model);
        }

        /// <summary>
        /// Save a note in the db regarding a Korrekturbedarfsmeldung
        /// </summary>
        /// <param name="model">model</param>
        public void Kommentieren(KorrekturbedarfsmeldungQuittierungModel model)
        {
            // This uses the same model type as SetQuittiert. No null check is made.
            this._Client.Kommentieren(model);
        }
    }
}
