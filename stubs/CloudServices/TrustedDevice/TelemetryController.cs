// Stand-in Platinum (RENLABEX telemetry) server: it takes the transmissions of the Platinum client (stubs/PlatinumClient)
// — events, one-time pings, heartbeats and log files of a client app — and keeps them in memory; a GET on the same
// route lists them, optionally those of one client app.

using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json.Linq;

namespace CloudServices.TrustedDevice
{
    /// <summary>The transmissions received, in order.</summary>
    public class TelemetryState : CloudServices.Common.IStandInState
    {
        private readonly List<JObject> _transmissions = new();

        public void Add(JObject transmission)
        {
            lock (_transmissions)
                _transmissions.Add(transmission);
        }

        public List<JObject> Transmissions(string clientAppId)
        {
            lock (_transmissions)
                return _transmissions.Where(t => clientAppId == null || string.Equals((string)t["ClientAppId"], clientAppId, StringComparison.OrdinalIgnoreCase)).ToList();
        }
    }

    [ApiController]
    public class TelemetryController : ControllerBase
    {
        private static readonly string[] Kinds = { "event", "ping", "heartbeat", "log" };
        private readonly TelemetryState _state;

        public TelemetryController(TelemetryState state)
        {
            _state = state;
        }

        /// <summary>A transmission {Id, ClientAppId, Kind, EventTag, Value, ...}: 202 once kept, 400 when incomplete.</summary>
        [HttpPost("platinum/api/v1/transmissions")]
        public IActionResult Post([FromBody] JObject transmission)
        {
            if (transmission == null || string.IsNullOrWhiteSpace((string)transmission["Id"]) || string.IsNullOrWhiteSpace((string)transmission["ClientAppId"])
                || !Kinds.Contains((string)transmission["Kind"]) || ((string)transmission["Kind"] == "event" && string.IsNullOrWhiteSpace((string)transmission["EventTag"])))
                return BadRequest();
            _state.Add(transmission);
            return StatusCode(202);
        }

        [HttpGet("platinum/api/v1/transmissions")]
        public IActionResult Get([FromQuery] string clientAppId = null) => Ok(_state.Transmissions(clientAppId));
    }
}
