// Stand-in IdentityManagement service: service lookup by category, the Authentication service, MAT management.

using CloudServices.Common;
using IdentityManagement.Service.NSwag;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace CloudServices.IdentityManagement
{
    public class IdentityManagementController(IdmState state) : StandInController
    {
        [HttpPost, AllowAnonymous]
        public IdmServiceModel GetAuthenticationService() => Find("Authentication.Service", null).FirstOrDefault();

        [HttpPost]
        public IdmServiceModel GetServiceByCategoryForMandantV2(IdmRequestGetServiceByCategoryForMandant request) => Find(request.Category, request.MandantToken).FirstOrDefault();

        [HttpPost]
        public IdmServiceModel[] GetServicesByCategoryForMandantV2(IdmRequestGetServiceByCategoryForMandant request) => Find(request.Category, request.MandantToken).ToArray();

        [HttpPost]
        public IdmDeviceIdentityModelV2 GetMATByToken(IdmRequestMAT request) => state.GetMat(request.MATToken);

        [HttpPost]
        public ActionResult<IdmDeviceIdentityModelV2> AddMAT(IdmRequestMAT request)
        {
            if (string.IsNullOrWhiteSpace(request.MATToken) || string.IsNullOrWhiteSpace(request.AccessToken))
                return BadRequest();
            return state.AddMat(request, CallerMandantToken) is { } mat ? mat : Conflict();
        }

        [HttpPost]
        public ActionResult<IdmDeviceIdentityModelV2> EditMAT(IdmRequestMAT request)
        {
            if (string.IsNullOrWhiteSpace(request.AccessToken))
                return BadRequest();
            return state.EditMat(request) is { } mat ? mat : NotFound();
        }

        [HttpPost]
        public ActionResult<string> AddExternalTokenForMAT(IdmRequestMAT request)
        {
            var mat = state.GetMat(request.MATToken);
            if (mat == null)
                return NotFound();
            mat.ExternalToken = request.ExternalToken;
            if (!string.IsNullOrEmpty(request.MATType))
                mat.MATType = request.MATType;
            return mat.ExternalToken;
        }

        [HttpPost]
        public void DeleteMAT(IdmRequestMAT request) => state.DeleteMat(request.MATToken);

        [HttpPost]
        public ActionResult DeleteExternalTokenForMAT(IdmRequestMAT request)
        {
            var mat = state.GetMat(request.MATToken);
            if (mat == null)
                return NotFound();
            mat.ExternalToken = null;
            return Ok();
        }

        /// <summary>The services of the category, for this stand-in's mandant (or any, when none is given).</summary>
        private IEnumerable<IdmServiceModel> Find(string category, string mandantToken)
        {
            if (!string.IsNullOrEmpty(mandantToken) && mandantToken != state.MandantToken)
                return [];
            return state.Services.Where(s => s.Category == category)
                .Select(s => new IdmServiceModel { Category = s.Category, Name = s.Name, ServiceToken = s.ServiceToken, ConnectionUrl = OwnBaseUrl });
        }
    }
}
