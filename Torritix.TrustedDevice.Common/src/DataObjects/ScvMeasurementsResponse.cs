using Newtonsoft.Json;

namespace Torritix.TrustedDevice.Common.DataObjects
{
    /// <summary>
    /// The SCV server's answer to the measurements of the platform.
    /// </summary>
    public class ScvMeasurementsResponse
    {
        [JsonProperty("payload")]
        public ScvMeasurementsPayload Payload { get; set; }

        public string ToIndentedString() => JsonConvert.SerializeObject(this, Formatting.Indented);
    }

    public class ScvMeasurementsPayload
    {
        /// <summary>
        /// 1 when the components match the platform certificate, 0 when they do not; null when the server did
        /// not verify.
        /// </summary>
        [JsonProperty("verificationResult")]
        public int? VerificationResult { get; set; }

        /// <summary>
        /// What differs from the platform certificate (the components found but not certified, and those
        /// certified but not found), as the server describes it.
        /// </summary>
        [JsonProperty("details")]
        public string Details { get; set; }

        /// <summary>
        /// The components that differ from the platform certificate, as lists.
        /// </summary>
        [JsonProperty("aberrations")]
        public ScvAberrations Aberrations { get; set; }
    }

    public class ScvAberrations
    {
        [JsonProperty("missingComponents")]
        public ScvComponentSet MissingComponents { get; set; }

        [JsonProperty("unexpectedComponents")]
        public ScvComponentSet UnexpectedComponents { get; set; }
    }

    public class ScvComponentSet
    {
        [JsonProperty("hardwareComponents")]
        public System.Collections.Generic.List<Newtonsoft.Json.Linq.JObject> HardwareComponents { get; set; } = new System.Collections.Generic.List<Newtonsoft.Json.Linq.JObject>();

        [JsonProperty("tpmComponents")]
        public System.Collections.Generic.List<Newtonsoft.Json.Linq.JObject> TpmComponents { get; set; } = new System.Collections.Generic.List<Newtonsoft.Json.Linq.JObject>();
    }
}
