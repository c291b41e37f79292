using System;
using System.Net.Http;
using System.Threading.Tasks;
using ZW.Service.NSwag;

namespace ZW.Client
{
    /// <summary>
    /// Dienst v2 client.
    /// </summary>
    public class DienstV2Client
    {
        /// <summary>
        /// Every call of this wrapper is forwarded to this generated client, so its base address
        /// and token are fixed once the constructor has run.
        /// </summary>
        private readonly DienstV2ApiClient _Client;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="connectionZWService"></param>
        /// <param name="httpClient"></param>
        /// <param name="authenticationToken"></param>
        /// <param name="isJWT"></param>
        /// <exception cref="ArgumentNullException"></exception>
        public DienstV2Client(Uri connectionZWService, HttpClient httpClient, string authenticationToken, bool isJWT) {
            // The address is checked before the token, so when both are missing the exception
            // names the address.
            if (connectionZWService is null) {
                throw new ArgumentNullException(nameof(connectionZWService));
            }
            else if (string.IsNullOrWhiteSpace(authenticationToken)) {
                throw new ArgumentNullException(nameof(authenticationToken));
            }

            // The HttpClient is handed over without a null check here, so a null one surfaces only
            // where the generated client uses it.
            _Client = new DienstV2ApiClient(httpClient) {
                BaseUrl = connectionZWService.ToString(),
                AuthenticationToken = authenticationToken,
                IsJwt = isJWT
            };
        }

        /// <summary>
        /// Anlegen eines Dienstes über Einteilungsworflow (Duplizieren oder Neuanlage von WFs).
        /// </summary>
        /// <param name="dienst"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"></exception>
        public Task<DienstEinteilungAddWorkflowResultModel> AddWorkflowAsync(DienstEinteilungWorkflowApiModel dienst) {
            if (dienst is null) {
                throw new ArgumentNullException(nameof(dienst));
            }

            // The service takes the Dienst wrapped in a request object, not the bare model.
            var request = new DienstAddWorkflowRequestApiModel {
                Dienst = dienst
            };
            // The task is returned without awaiting, so the argument check throws at once while
            // service failures surface only when the caller awaits.
            return _Client.AddWorkflowAsync(request);
        }

        /// <summary>
        /// Setzt den <see cref="WorkflowManagementStatus"/> anhand des gegebenen <see cref="DienstSetWorkflowStatusByTokenRequestApiModel.WorkflowToken"/> und <see cref="DienstSetWorkflowStatusByTokenRequestApiModel.WorkflowManagementStatus"/>.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Task<ZWResultModel> SetWorkflowStatusByTokenAsync(DienstSetWorkflowStatusByTokenRequestApiModel request) {
            // Only null is rejected; the token and status inside the request go to the service
            // unchecked.
            if (request is null) {
                throw new ArgumentNullException(nameof(request));
            }
            return _Client.SetWorkflowStatusByTokenAsync(request);
        }
    }
}
