// Stand-in ZK (access control) service: the door controllers a device registers with, and the profile signing key.

using CloudServices.Common;
using Microsoft.AspNetCore.Mvc;
using ZK.Service.NSwag;

namespace CloudServices.Zk
{
    public class ZKController(ZkState state) : StandInController
    {
        public class Request
        {
            public string TuercontrollerToken { get; set; }
            public string MandantAccessToken { get; set; }
            public string ExternalToken { get; set; }
        }

        [HttpPost]
        public ZkmTuercontrollerModel[] GetAllTuercontrollerV2() => state.Tuercontrollers.Values.OrderBy(t => t.TuercontrollerToken).Select(ToModel).ToArray();

        /// <summary>Null for an unknown token.</summary>
        [HttpPost]
        public ZkmTuercontrollerModel GetTuercontrollerV2(Request request) => state.Tuercontrollers.TryGetValue(request.TuercontrollerToken ?? string.Empty, out var tc) ? ToModel(tc) : null;

        [HttpPost]
        public ActionResult<string> AddMATForTuercontrollerV2(Request request)
            => Change(request, tc => { tc.MandantAccessToken = request.MandantAccessToken; tc.ExternalToken = request.ExternalToken; return tc.TuercontrollerToken; });

        /// <summary>Links the device (its external token) to the controller; returns the external token.</summary>
        [HttpPost]
        public ActionResult<string> AddExternalTokenForTuercontroller(Request request)
            => Change(request, tc => tc.ExternalToken = request.ExternalToken);

        [HttpPost]
        public ActionResult<string> DeleteMATForTuercontrollerV2(Request request)
            => Change(request, tc => tc.MandantAccessToken = tc.ExternalToken = null);

        [HttpPost]
        public ActionResult<string> DeleteExternalTokenForTuercontroller(Request request)
            => Change(request, tc => tc.ExternalToken = null);

        [HttpPost]
        public string GetRsaPublicKey() => state.PublicKeyXml;

        private ActionResult<string> Change(Request request, Func<ZkState.Tuercontroller, string> change)
            => state.Tuercontrollers.TryGetValue(request.TuercontrollerToken ?? string.Empty, out var tc) ? change(tc) ?? string.Empty : NotFound();

        private static ZkmTuercontrollerModel ToModel(ZkState.Tuercontroller tc) => new() { TuercontrollerToken = tc.TuercontrollerToken, Name = tc.Name, RefTokenMAT = tc.RefTokenMAT };
    }
}
