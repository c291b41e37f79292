/*
 * Wraps ZeitkontoBuchungApiClient so that each call first checks its required arguments and then
 * goes to the service. The constructor sets the base URL, authentication token and token kind
 * once. Every later method uses that same _Client and keeps no state of its own. Read methods
 * return arrays or models as the service yields them, while the workflow methods hand back the
 * service Task unawaited.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using ZW.Service.NSwag;

namespace ZW.Client
{
    public class ZeitkontoBuchungClient
    {
        /// <summary>
        /// Set only in the constructor; it carries BaseUrl, AuthenticationToken and IsJwt for every
        /// request made through this instance.
        /// </summary>
        private readonly ZeitkontoBuchungApiClient _Client;

        /// <summary>
        /// Throws ArgumentNullException for a null URI or for a token that is null, empty or
        /// whitespace-only; httpClient is passed on as given.
        /// </summary>
        public ZeitkontoBuchungClient(System.Uri connectionZWService, System.Net.Http.HttpClient httpClient, string authenticationToken, bool isJWT)
        {
            if (connectionZWService == null)
            {
                throw new ArgumentNullException(nameof(connectionZWService));
            }

            if (string.IsNullOrWhiteSpace(authenticationToken))
            {
                throw new ArgumentNullException(nameof(authenticationToken));
            }

            _Client = new ZeitkontoBuchungApiClient(httpClient) { BaseUrl = connectionZWService.ToString(), AuthenticationToken = authenticationToken, IsJwt = isJWT };
        }

        public ZeitkontoBuchungModel[] GetAll(SelectedMitarbeiterZeitraumModel auswahlZeitraum, string? buchungType = null)
        {
            if (auswahlZeitraum is null)
            {
                throw new ArgumentNullException(nameof(auswahlZeitraum));
            }

            // The period and the optional booking type go into one request object; a null
            // buchungType is sent unchanged as null.
            ZwRequestGetAllZeitkontoBuchungen request = new()
            {
                PersonTimespan = auswahlZeitraum,
                BuchungType = buchungType
            };

            // ToArray copies the returned collection into a new array.
            return _Client.GetAll(request).ToArray();
        }

        public void Add(ZeitkontoBuchungModel zeitkontoBuchungModel)
        {
            if (zeitkontoBuchungModel is null)
            {
                throw new ArgumentNullException(nameof(zeitkontoBuchungModel));
            }

            _Client.Add(zeitkontoBuchungModel);
        }

        public void Delete(Guid zeitkontoBuchungId)
        {
            // Guid.Empty is rejected with ArgumentNullException, so callers see the same exception
            // type as for a missing reference argument.
            if (zeitkontoBuchungId == Guid.Empty)
            {
                throw new ArgumentNullException(nameof(zeitkontoBuchungId));
            }

            _Client.Delete(zeitkontoBuchungId);
        }

        public ZeitkontoBuchungUebersichtModel GetUebersichtModel(SelectedMitarbeiterZeitraumModel auswahlZeitraum, string? buchungType = null)
        {
            if (auswahlZeitraum is null)
            {
                throw new ArgumentNullException(nameof(auswahlZeitraum));
            }
            return _Client.GetUebersichtModel(auswahlZeitraum, buchungType);
        }

        public ZeitkontoBuchungGridModel GetGridModel(SelectedMitarbeiterZeitraumModel auswahlZeitraum, string buchungType = null)
        {
            if (auswahlZeitraum is null)
            {
                throw new ArgumentNullException(nameof(auswahlZeitraum));
            }
            return _Client.GetGridModel(auswahlZeitraum, buchungType);
        }

        /// <summary>
        /// The Task is returned unawaited, so a null model throws synchronously at the call rather
        /// than faulting the Task.
        /// </summary>
        public Task<AddWorkflowKontobuchungResultModel> AddWorkflowKontobuchungAsync(WorkflowZeitkontobuchungModel model)
        {
            if (model == null)
            {
                throw new ArgumentNullException(nameof(model));
            }
            return _Client.AddWorkflowKontobuchungAsync(model);
        }

        public Task<ZWResultModel> SetWorkflowStatusByTokenAsync(SetWorkflowStatusRequestModel model)
        {
            if (model == null)
            {
                throw new ArgumentNullException(nameof(model));
            }
            return _Client.SetWorkflowStatusByTokenAsync(model);
        }

        public Task<ZWResultModel> DeleteByTokenAsync(string eintragToken)
        {
            // Only null is rejected; an empty token string still goes to the service.
            if (eintragToken == null)
            {
                throw new ArgumentNullException(nameof(eintragToken));
            }
            return _Client.DeleteByTokenAsync(eintragToken);
        }

        public AntragValidationResultModel ValidateZeitkontoBuchungAntrag(ZeitkontoBuchungAntragModel model)
        {
            if (model == null)
            {
                throw new ArgumentNullException(nameof(model));
            }
            return _Client.ValidateZeitkontoBuchungAntrag(model);
        }

        public AntragValidationResultModel ValidateDeleteZeitkontoBuchungAntrag(System.Guid refIdZeitkontoBuchung)
        {
            return _Client.ValidateDeleteZeitkontoBuchungAntrag(refIdZeitkontoBuchung);
        }
    }
}
