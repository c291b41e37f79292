// Stand-in ZW (time management) service: the public operations the time terminals register with.

using CloudServices.Common;
using Microsoft.AspNetCore.Mvc;
using ZW.Service.NSwag;

namespace CloudServices.Zw
{
    public class ZwPUBLICController(ZwState state) : StandInController
    {
        public class Request
        {
            public string ZeiterfassungsgeraetToken { get; set; }
        }

        [HttpPost]
        public ZwZeiterfassungsgeraetModel[] GetAllZeiterfassungsgeraetV2() => state.Geraete.Values.OrderBy(g => g.ZeiterfassungsgeraetToken).Select(ToModel).ToArray();

        /// <summary>Null for an unknown token.</summary>
        [HttpPost]
        public ZwZeiterfassungsgeraetModel GetZeiterfassungsgeraetV2(Request request) => Find(request.ZeiterfassungsgeraetToken) is { } g ? ToModel(g) : null;

        [HttpPost]
        public ActionResult<string> AddMATForZeiterfassungsgeraetV2(ZwRequestAddMATForZeiterfassungsgeraet request)
        {
            if (Find(request.ZeiterfassungsgeraetToken) is not { } g)
                return NotFound();
            g.MandantAccessToken = request.MandantAccessToken;
            g.ExternalToken = request.ExternalToken;
            return g.ZeiterfassungsgeraetToken;
        }

        /// <summary>Links the device (its external token) to the terminal.</summary>
        [HttpPost]
        public ActionResult<ZwAddExternalTokenForZeiterfassungsgeraetResponseApiModel> AddExternalTokenForZeiterfassungsgeraetV2(ZwAddExternalTokenForZeiterfassungsgeraetRequestApiModel request)
        {
            if (Find(request.ZeiterfassungsgeraetToken) is not { } g)
                return NotFound();
            g.ExternalToken = request.ExternalToken;
            g.Variant = request.Variant;
            return new ZwAddExternalTokenForZeiterfassungsgeraetResponseApiModel { ExternalToken = g.ExternalToken };
        }

        [HttpPost]
        public ActionResult DeleteMATForZeiterfassungsgeraetV2(ZwRequestDeleteMATForZeiterfassungsgeraet request)
        {
            if (Find(request.ZeiterfassungsgeraetToken) is not { } g)
                return NotFound();
            g.MandantAccessToken = g.ExternalToken = null;
            return Ok();
        }

        [HttpPost]
        public ActionResult DeleteExternalTokenForZeiterfassungsgeraet(ZwRequestDeleteExternalTokenForZeiterfassungsgeraet request)
        {
            if (Find(request.ZeiterfassungsgeraetToken) is not { } g)
                return NotFound();
            g.ExternalToken = null;
            return Ok();
        }

        private ZwState.Zeiterfassungsgeraet Find(string token) => state.Geraete.TryGetValue(token ?? string.Empty, out var g) ? g : null;

        private static ZwZeiterfassungsgeraetModel ToModel(ZwState.Zeiterfassungsgeraet g) => new() { ZeiterfassungsgeraetToken = g.ZeiterfassungsgeraetToken, Name = g.Name, RefTokenMAT = g.RefTokenMAT };
    }
}
