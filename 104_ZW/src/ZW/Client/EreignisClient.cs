/*
 * Forwards Ereignis operations to one EreignisApiClient: reading, adding and editing Buchungen and
 * Zeitpaare, deletion and workflow status by token, validation of Anträge and a DataHub import.
 * The constructor validates the service URL and token and configures the inner client. After that
 * each method is a direct pass-through with no argument checks, so null or empty inputs reach the
 * API client unchanged. Synchronous and Task-returning methods are mixed, matching the calls on
 * the inner client.
 */
using System;
using System.Net.Http;
using ZW.Service.NSwag;
using System.Threading.Tasks;

namespace ZW.Client
{
    public class EreignisClient
    {
        /// <summary>
        /// Configured once in the constructor with base URL, token and JWT flag; every method uses
        /// this instance.
        /// </summary>
        private readonly EreignisApiClient _Client;

        public EreignisClient(Uri connectionZWService, HttpClient httpClient, string authenticationToken, bool isJWT)
        {
            // Only the URL and token are checked, with the URL first. A token that is null, empty
            // or whitespace is rejected.
            if (connectionZWService == null)
            {
                throw new ArgumentNullException(nameof(connectionZWService));
            }
            if (string.IsNullOrWhiteSpace(authenticationToken))
            {
                throw new ArgumentNullException(nameof(authenticationToken));
            }

            _Client = new EreignisApiClient(httpClient)
            {
                BaseUrl = connectionZWService.ToString(),
                AuthenticationToken = authenticationToken,
                IsJwt = isJWT
            };
        }

        public EreignisModel Get(Guid id)
        {
            return _Client.Get(id);
        }

        public void Delete(Guid id)
        {
            _Client.Delete(id);
        }
        /// <summary>
        /// Returns the inner client's Task without awaiting it, so the caller awaits the service
        /// call directly. The other Task-returning methods here work the same way.
        /// </summary>
        public Task<ZWResultModel> DeleteByTokenAsync(string ereignisToken)
        {
            return _Client.DeleteByTokenAsync(ereignisToken);
        }
        public Task<ZWResultModel> SetWorkflowStatusByTokenAsync(SetWorkflowStatusRequestModel request)
        {
            return _Client.SetWorkflowStatusByTokenAsync(request);
        }

        /// <summary>
        /// Anlegen einer Buchung (Kommen/Gehen).
        /// </summary>
        /// <param name="ereignis"></param>
        public void Add(EreignisModel ereignis)
        {
            _Client.Add(ereignis);
        }

        public void AddZeitpaar(ZeitpaarModel zeitpaar)
        {
            _Client.AddZeitpaar(zeitpaar);
        }

        public Task<AddWorkflowEreignisResultModel> AddWorkflowEreignisAsync(WorkflowEreignisModel workflowEreignis)
        {
            return _Client.AddWorkflowEreignisAsync(workflowEreignis);
        }

        /// <summary>
        /// Editieren eines Ereignisses (Buchung).
        /// </summary>
        /// <param name="ereignis"></param>
        public void Edit(EreignisModel ereignis)
        {
            _Client.Edit(ereignis);
        }

        public EreignisModel GetFirstEreignisForActualMandant()
        {
            return _Client.GetFirstEreignisForActualMandant();
        }

        public EreignisRawStatusModel GetEreignisRawStatus(string serviceToken)
        {
            return _Client.GetEreignisRawStatus(serviceToken);
        }
        public int ImportEventsFromDataHub(string serviceToken, DataModel[] data)
        {
            // Forwards to the singular-named ImportEventFromDataHub and passes its int result
            // straight back. Neither serviceToken nor data is checked here.
            return _Client.ImportEventFromDataHub(serviceToken, data);
        }

        /// <summary>
        /// Validiert einen BuchungAntrag über den Word-Service.
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public AntragValidationResultModel ValidateBuchungAntrag(BuchungAntragModel model)
        {
            return _Client.ValidateBuchungAntrag(model);
        }

        /// <summary>
        /// Validiert die Löschung einer Kommen/Gehen-Buchung über den Word-Service.
        /// </summary>
        /// <param name="ereignisId"></param>
        /// <returns></returns>
        public AntragValidationResultModel ValidateDeleteBuchungAntrag(Guid ereignisId)
        {
            // Takes only the Ereignis id, while the other two Validate methods send a full model.
            return _Client.ValidateDeleteBuchungAntrag(ereignisId);
        }

        /// <summary>
        /// Validiert einen ZeitpaarAntrag über den Word-Service.
        /// </summary>
        /// <param name="zeitpaarModel"></param>
        /// <returns></returns>
        public AntragValidationResultModel ValidateZeitpaarAntrag(ZeitpaarModel zeitpaarModel)
        {
            return _Client.ValidateZeitpaarAntrag(zeitpaarModel);
        }

        public EreignisGetAllEreignisStandortApiResponseModel GetAllEreignisStandort()
        {
            return _Client.GetAllEreignisStandort();
        }
    }
}
