// Stand-in device service of the trusted-device cloud: it takes the events a device reports (the security score
// assessments of 033) and keeps them in memory per tenant and device; a GET on the same route lists them. Every
// request must carry the device's bearer token (Authorization: Bearer ...); its issuer, the device registration,
// is not checked here.

using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json.Linq;

namespace CloudServices.TrustedDevice
{
    /// <summary>The events the devices reported, per tenant and device.</summary>
    public class DeviceEventState : CloudServices.Common.IStandInState
    {
        private readonly Dictionary<string, List<JObject>> _events = new();

        public void Add(string tenantId, string deviceId, JObject evt)
        {
            lock (_events)
            {
                var key = Key(tenantId, deviceId);
                if (!_events.TryGetValue(key, out var list))
                    _events[key] = list = new List<JObject>();
                list.Add(evt);
            }
        }

        public List<JObject> Events(string tenantId, string deviceId)
        {
            lock (_events)
            {
                return _events.TryGetValue(Key(tenantId, deviceId), out var list) ? list.ToList() : new List<JObject>();
            }
        }

        private static string Key(string tenantId, string deviceId) => $"{tenantId?.ToLowerInvariant()}/{deviceId?.ToLowerInvariant()}";
    }

    [ApiController]
    public class SecurityScoreController : ControllerBase
    {
        private readonly DeviceEventState _state;

        public SecurityScoreController(DeviceEventState state)
        {
            _state = state;
        }

        /// <summary>A device event (eventType, serviceTag, eventPayload): 202 once kept, 400 without an event type.</summary>
        [HttpPost("devicesvc/api/v2/tenants/{tenantId}/devices/{deviceId}/event")]
        public IActionResult PostEvent(string tenantId, string deviceId, [FromBody] JObject evt)
        {
            if (!Authorized())
                return Unauthorized();
            if (evt == null || string.IsNullOrWhiteSpace((string)evt["eventType"]))
                return BadRequest();
            _state.Add(tenantId, deviceId, evt);
            return StatusCode(202);
        }

        [HttpGet("devicesvc/api/v2/tenants/{tenantId}/devices/{deviceId}/event")]
        public IActionResult GetEvents(string tenantId, string deviceId)
        {
            if (!Authorized())
                return Unauthorized();
            return Ok(_state.Events(tenantId, deviceId));
        }

        private bool Authorized()
        {
            var header = Request.Headers.Authorization.ToString();
            return header.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase) && header.Length > "Bearer ".Length;
        }
    }
}
