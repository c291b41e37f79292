// Stand-in customer SIEM collectors: the SIEM integration of the agent (031) posts its payloads (the endpoint and
// its records) to "{connection uri}events"; here a connection uri is {host}siem/{repository}/. The payloads are
// kept in memory per repository and listed by a GET on the same route. Every request must carry a bearer token
// (Authorization: Bearer ...); its issuer, the device management service, is not checked here.

using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json.Linq;

namespace CloudServices.TrustedDevice
{
    /// <summary>The payloads each SIEM repository received.</summary>
    public class SiemState : CloudServices.Common.IStandInState
    {
        private readonly Dictionary<string, List<JObject>> _payloads = new(StringComparer.OrdinalIgnoreCase);

        public void Add(string repository, JObject payload)
        {
            lock (_payloads)
            {
                if (!_payloads.TryGetValue(repository, out var list))
                    _payloads[repository] = list = new List<JObject>();
                list.Add(payload);
            }
        }

        public List<JObject> Payloads(string repository)
        {
            lock (_payloads)
            {
                return _payloads.TryGetValue(repository, out var list) ? list.ToList() : new List<JObject>();
            }
        }
    }

    [ApiController]
    public class SiemController : ControllerBase
    {
        private readonly SiemState _state;

        public SiemController(SiemState state)
        {
            _state = state;
        }

        /// <summary>
        /// A payload {endpoint, records}: 200 once kept, 400 when it has no records. The agent may send the
        /// payload as a JSON text inside a JSON string.
        /// </summary>
        [HttpPost("siem/{repository}/events")]
        public IActionResult PostEvents(string repository, [FromBody] JToken body)
        {
            if (!Authorized())
                return Unauthorized();
            var payload = body?.Type == JTokenType.String ? JToken.Parse((string)body) as JObject : body as JObject;
            if (payload?["records"] is not JArray records || records.Count == 0)
                return BadRequest();
            _state.Add(repository, payload);
            return Ok();
        }

        [HttpGet("siem/{repository}/events")]
        public IActionResult GetEvents(string repository)
        {
            if (!Authorized())
                return Unauthorized();
            return Ok(_state.Payloads(repository));
        }

        private bool Authorized()
        {
            var header = Request.Headers.Authorization.ToString();
            return header.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase) && header.Length > "Bearer ".Length;
        }
    }
}
