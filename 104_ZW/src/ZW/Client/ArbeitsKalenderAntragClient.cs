/*
 * Wraps the generated ArbeitsKalenderAntragApiClient behind a small facade. The constructor checks
 * the service address and token and configures one inner client. Every method then forwards to the
 * matching call on that client. The four synchronous validation methods are marked Obsolete, and
 * only the two Fehlzeit validators check their argument first. The workflow-entry, token-based
 * delete and status methods return the inner Task without awaiting it.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using ZW.Service.NSwag;

namespace ZW.Client
{
    public class ArbeitsKalenderAntragClient
    {
        /// <summary>
        /// Created once in the constructor and shared by every method, so the base URL, token and
        /// JWT flag set there apply to all calls.
        /// </summary>
        private readonly ArbeitsKalenderAntragApiClient _Client;

        /// <summary>
        /// A null Uri is rejected with ArgumentNullException, and so is a token that is null, empty
        /// or only whitespace. The HttpClient is handed to the inner client as given.
        /// </summary>
        public ArbeitsKalenderAntragClient(Uri connectionZWService, HttpClient httpClient, string authenticationToken, bool isJWT)
        {
            if (connectionZWService == null)
                throw new ArgumentNullException(nameof(connectionZWService));

            if (string.IsNullOrWhiteSpace(authenticationToken))
                throw new ArgumentNullException(nameof(authenticationToken));

            _Client = new ArbeitsKalenderAntragApiClient(httpClient)
            {
                BaseUrl = connectionZWService.ToString(),
                AuthenticationToken = authenticationToken,
                IsJwt = isJWT
            };
        }

        [Obsolete]
        public AntragValidationResultModel ValidateFehlzeitantrag(FehlzeitAntragModel fehlzeitAntragModel)
        {
            if (fehlzeitAntragModel == null)
                throw new ArgumentNullException(nameof(fehlzeitAntragModel));

            return _Client.ValidateFehlzeitantrag(fehlzeitAntragModel);
        }

        [Obsolete]
        public AntragValidationResultModel ValidateDeleteFehlzeitAntrag(Guid kalenderEintragId)
        {
            // An empty Guid counts as a missing id here and raises ArgumentNullException, not
            // ArgumentException.
            if (kalenderEintragId == Guid.Empty)
                throw new ArgumentNullException(nameof(kalenderEintragId));

            return _Client.ValidateDeleteFehlzeitAntrag(kalenderEintragId);
        }

        [Obsolete]
        public AntragValidationResultModel ValidateTagesmodellantrag(ArbeitskalenderAntragModel tagesmodellAntragModel)
        {
            return _Client.ValidateTagesmodellantrag(tagesmodellAntragModel);
        }

        [Obsolete]
        public AntragValidationResultModel ValidateDeleteTagesmodellAntrag(Guid kalenderEintragId)
        {
            return _Client.ValidateDeleteTagesmodellAntrag(kalenderEintragId);
        }

        /// <summary>
        /// Returns the inner Task as is rather than awaiting it, so no extra async state machine is
        /// created and awaiting is left to the caller.
        /// </summary>
        public Task<AddWorkflowEintragResultModel> AddWorkflowEintragAsync(WorkflowEintragRequestModel addFehlzeitWorkflowEintragModel)
        {
            return _Client.AddWorkflowEintragAsync(addFehlzeitWorkflowEintragModel);
        }

        public Task<ZWResultModel> DeleteByTokenAsync(string eintragToken, KalenderEintragTypeEnum eintragType)
        {
            return _Client.DeleteByTokenAsync(eintragToken, eintragType);
        }

        public Task<ZWResultModel> SetWorkflowStatusByTokenAsync(SetArbeitskalenderWorkflowStatusRequestModel request)
        {
            return _Client.SetWorkflowStatusByTokenAsync(request);
        }
    }
}
