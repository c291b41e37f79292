using Microsoft.Extensions.DependencyInjection;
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
    /// Provides operations for KalenderEintrag-resource.
    /// </summary>
    public class KalenderEintragClient
    {
        /// <summary>
        /// Every public method forwards to this generated API client, which is fixed at
        /// construction.
        /// </summary>
        private readonly KalenderEintragApiClient _Client;

        /// <summary>
        /// Public Constructor für HttpClientFactory
        /// </summary>
        [ActivatorUtilitiesConstructor]
        public KalenderEintragClient(HttpClient httpClient, IServiceProvider serviceProvider)
        {
            #region Paramter prerequisits

            // These checks run before the customization, so a missing argument fails here as
            // ArgumentNullException.
            if (httpClient == null)
                throw new ArgumentNullException("httpClient");

            if (serviceProvider == null)
                throw new ArgumentNullException("serviceProvider");

            #endregion

            // The HttpClient must be customized before it is wrapped, because the API client keeps
            // this same instance.
            serviceProvider.CustomizeHttpClient<KalenderEintragClient, IZWClientCoreHttpClientBuilder>(httpClient);

            // No token is set, so authentication must come from the HttpClient. A null BaseAddress
            // makes this line throw.
            this._Client = new KalenderEintragApiClient(httpClient)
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
        public KalenderEintragClient(Uri connectionZWService,
                                     HttpClient httpClient,
                                     string authenticationToken,
                                     bool isJWT)
        {
            if (connectionZWService == null)
                throw new ArgumentNullException(nameof(connectionZWService));

            // A blank token is rejected as well as a null one. The HttpClient is passed on without
            // a check.
            if (string.IsNullOrWhiteSpace(authenticationToken))
                throw new ArgumentNullException(nameof(authenticationToken));

            this._Client = new KalenderEintragApiClient(httpClient)
            {
                BaseUrl = connectionZWService.ToString(),
                AuthenticationToken = authenticationToken,
                IsJwt = isJWT
            };
        }

        /// <summary>
        /// returns the entry for the given key if found; otherwise NULL
        /// </summary>
        /// <param name="id">the id</param>
        /// <param name="persoenlichOnly">if true only the PersoenlichenEintrag was seached for; otherwise it would be also searched in the managed termins</param>
        /// <returns></returns>
        [Obsolete]
        public KalenderEintragModel Get(Guid id, bool persoenlichOnly = false)
        {
            // Guid.Empty counts as a missing id and is reported as ArgumentNullException.
            if (id == Guid.Empty)
                throw new ArgumentNullException(nameof(id));
            // Following the summary, a missing entry is returned as null and not thrown, so
            // callers must check the result for null.
            return this._Client.Get(id, persoenlichOnly);
        }

        /// <summary>
        /// returns the entry for the given key if found; otherwise NULL
        /// </summary>
        /// <param name="requestModel">the request model contains the UEberschreiben flag and the Id</param>
        /// <returns>the Respnonse Model contains the KalenderEintrag</returns>
        public KalenderEintragGetResponseApiModel GetV2(KalenderEintragGetRequestApiModel requestModel)
        {
            // Only the request model itself is checked here. Its contents are passed on
            // unvalidated.
            if (requestModel == null)
                throw new ArgumentNullException("requestModel");

            return this._Client.GetV2(requestModel);
        }

        /// <summary>
        /// returns the entry for the given token (external token only) if found; otherwise NULL
        /// </summary>
        /// <param name="token">the token</param>
        /// <param name="persoenlichOnly">if true only the PersoenlichenEintrag was seached for; otherwise it would be also searched in the managed termins</param>
        /// <returns></returns>
        [Obsolete]
        public KalenderEintragModel GetByToken(string token, bool persoenlichOnly = false)
        {
            // A whitespace token is rejected before any request is made.
            if (string.IsNullOrWhiteSpace(token))
                throw new ArgumentNullException(nameof(token));
            return this._Client.GetByToken(token, persoenlichOnly);
        }

        /// <summary>
        /// Does <see cref="M:ZW.Service.NSwag.KalenderEintragApiClient.GetAll"/>
        /// </summary>
        /// <returns></returns>
        public KalenderEintragModel[] GetAll(int eintragType, DateTime? editDateFrom, DateTime? eintragVon, DateTime? eintragBis, bool excludeDeleted)
        {
            // The filter arguments are passed on unchecked. The result is copied into an array.
            return this._Client.GetAll(eintragType, editDateFrom, eintragVon, eintragBis, excludeDeleted)
                               .ToArray();
        }

        /// <summary>
        /// add/create a new valid entry, new Id and all startEreignis (if Intervall, then as Intervall Entries) will returned
        /// </summary>
        /// <param name="kalenderEintragModel">the new entry</param>
        /// <param name="persoenlichOnly">if true only a PersoenlichenEintrag is expected; otherwise a is managed entry</param>
        /// <param name="skipUpdateJournal">if true old behaviour; false New behaviour (if is not an bookable entry, the journal were not updated)</param>
        [Obsolete]
        public KalenderEintragModel Add(KalenderEintragModel kalenderEintragModel, bool persoenlichOnly = false, bool skipUpdateJournal = false)
        {
            // Only the model reference is checked here. The flags are passed on exactly as the
            // caller gives them.
            if (kalenderEintragModel == null)
                throw new ArgumentNullException(nameof(kalenderEintragModel));
            return this._Client.Add(kalenderEintragModel, persoenlichOnly, skipUpdateJournal);
        }


        /// <summary>
        /// Add a neuen Eintrag
        /// </summary>
        /// <param name="requestModel">contains Eintrag, UeberschreibenVersion flag</param>
        /// <returns>
        /// an AddResponseModel contains succeed Flag oder ob Ueberschreiten der Version vorliegt (ResponseCode n.i.O.) or Eintrag
        /// </returns>
        public KalenderEintragAddResponseApiModel AddV2(KalenderEintragAddRequestApiModel requestModel)
        {
            // The version-conflict outcome comes back inside the response model and is not thrown,
            // so callers must inspect its ResponseCode.
            if (requestModel == null)
                throw new ArgumentNullException("requestModel");

            return this._Client.AddV2(requestModel);
        }

        /// <summary>
        ///  edit a validate entry, Edit Datum and and Status will set
        /// </summary>
        /// <param name="kalenderEintragModel">the new entry</param>
        /// <param name="persoenlichOnly">if true only a PersoenlichenEintrag is expected; otherwise a is managed entry</param>
        /// <param name="skipUpdateJournal">if true old behaviour; false New behaviour (if is not an bookable entry, the journal were not updated)</param>
        [Obsolete]
        public KalenderEintragModel Edit(KalenderEintragModel kalenderEintragModel, bool persoenlichOnly = false, bool skipUpdateJournal = false)
        {
            if (kalenderEintragModel == null)
                throw new ArgumentNullException(nameof(kalenderEintragModel));
            return this._Client.Edit(kalenderEintragModel, persoenlichOnly, skipUpdateJournal);
        }

        /// <summary>
        /// Edit einen vorhandenen Termin
        /// </summary>
        /// <param name="requestModel">Neuer Termin</param>
        /// <returns></returns>
        public KalenderEintragEditResponseApiModel EditV2(KalenderEintragEditRequestApiModel requestModel)
        {
            // Only the request model itself is checked here. Its contents are passed on
            // unvalidated.
            if (requestModel == null)
                throw new ArgumentNullException("requestModel");
            return this._Client.EditV2(requestModel);
        }

        /// <summary>
        /// Sets the external token.
        /// </summary>
        /// <param name="kalenderEintragId">The kalender eintrag identifier.</param>
        /// <param name="externalToken">The external token.</param>
        public void EditExternalToken(Guid kalenderEintragId, string externalToken)
        {
            // Unlike the other methods, this one checks neither the id nor the token. Guid.Empty
            // and null values reach the service as they are.
            this._Client.EditExternalToken(kalenderEintragId, externalToken);
        }

        /// <summary>
        /// delete an entry via its id
        /// </summary>
        /// <param name="id">the id</param>
        /// <param name="persoenlichOnly">if true only a PersoenlichenEintrag is expected; otherwise a is managed entry</param>
        /// <param name="skipUpdateJournal">if true old behaviour; false New behaviour (if is not an bookable entry, the journal were not updated)</param>
        public void Delete(Guid id, bool persoenlichOnly = false, bool skipUpdateJournal = false)
        {
            // Guid.Empty is rejected here before the delete request is sent.
            if (id == Guid.Empty)
                throw new ArgumentNullException(nameof(id));
            this._Client.Delete(id, persoenlichOnly, skipUpdateJournal);
        }

        /// <summary>
        /// is dauer valid, throws die first encountered Validation Exception
        /// <param name="dauer">the dauer</param>
        /// </summary>
        public bool ValidateEintragDauer(int dauer)
        {
            // Per the summary, an invalid dauer may surface as an exception from the service and
            // not only as false.
            return this._Client.ValidateEintragDauer(dauer);
        }

        /// <summary>
        /// add/create a new bereitschaftsEintrag
        /// </summary>
        /// <param name="model">het new entry</param>
        [Obsolete]
        public KalenderEintragModel AddBereitschaftEintrag(KalenderEintragModel model)
        {
            if (model == null)
                throw new ArgumentNullException(nameof(model));

            // Only the model reference is checked here. Its contents are passed on unvalidated.
            return this._Client.AddBereitschaftEintrag(model);
        }

        /// <summary>
        /// Add a new Bereitschaft Eintrag
        /// </summary>
        /// <param name="requestModel">contains Eintrag, UeberschreibenVersion flag</param>
        /// <returns>
        /// an AddResponseModel contains succeed Flag oder ob Ueberschreiten der Version vorliegt (ResponseCode n.i.O.) or Eintrag
        /// </returns>
        public KalenderEintragAddBereitschaftResponseApiModel AddBereitschaftEintragV2(KalenderEintragAddBereitschaftRequestApiModel requestModel)
        {
            if (requestModel == null)
                throw new ArgumentNullException("requestModel");

            // Conflicts come back in the response model and are not thrown, so callers must
            // inspect it.
            return this._Client.AddBereitschaftEintragV2(requestModel);
        }

        /// <summary>
        /// edit a validate bereitschafts entry, this entry is also a validate kalender entry
        /// </summary>
        /// <param name="model">het new entry</param>
        [Obsolete]
        public KalenderEintragModel EditBereitschaftEintrag(KalenderEintragModel model, bool persoenlichOnly = false)
        {
            if (model == null)
                throw new ArgumentNullException(nameof(model));

            // Only the model reference is checked here. The persoenlichOnly flag is passed on as
            // given.
            return this._Client.EditBereitschaftEintrag(model, persoenlichOnly);
        }

        /// <summary>
        /// editiert ein Bereitschaftseintrag
        /// </summary>
        /// <param name="requestModel">contains Eintrag, UeberschreibenVersion flag</param>
        /// <returns>
        /// Response Model contains ResponseCode (also UeberschreibenFehler) and Eintrag
        /// </returns>
        public KalenderEintragEditBereitschaftResponseApiModel EditBereitschaftEintragV2(KalenderEintragEditBereitschaftRequestApiModel requestModel)
        {
            if (requestModel == null)
                throw new ArgumentNullException("requestModel");

            // Overwrite errors come back through the ResponseCode in the response model, not as an
            // exception.
            return this._Client.EditBereitschaftEintragV2(requestModel);
        }

        /// <summary>
        /// gibt alle Eintraege mit Mehrfachbuchung zurueck, die in diesem Zeitraum liegen
        /// </summary>
        /// <param name="selectedMitarbeiterZeitraumModel"></param>
        /// <param name="newEintragType">Type des neuen Eintrags</param>
        /// <param name="excludeId">Id des zu ignorierenden Eintrag</param>
        /// <returns></returns>
        public KalenderExistingEintraegeResultModel GetAllExistingEintraege(SelectedMitarbeiterZeitraumModel selectedMitarbeiterZeitraumModel,
                                                                            KalenderEintragTypeEnum newEintragType,
                                                                            Guid? excludeId = null)
        {
            if (selectedMitarbeiterZeitraumModel == null)
                throw new ArgumentNullException(nameof(selectedMitarbeiterZeitraumModel));

            // A null excludeId is passed on unchanged, so no entry is excluded from the result.
            return this._Client.GetAllExistingEintraege(selectedMitarbeiterZeitraumModel, newEintragType, excludeId);
        }
    }
}
