/*
 * Holds the telemetry value that SiemIntegrationDataSource hands to consumers. Its EpochTimestamp
 * is compared against each consumer's high-water mark, and the data is returned only if the
 * timestamp has not passed that mark.
 */
using System;
using Newtonsoft.Json;
using Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Interfaces;
using Torritix.TrustedDevice.Common.Interfaces;
using System.Runtime.Serialization;


namespace Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Data
{
    /// <summary>
    /// The container for posting the SIEM Integration metrics back to the spire.
    /// </summary>
    [Serializable]
    [DataContract(Name = "SiemIntegrationTelemetry"), JsonObject]
    public class SiemIntegrationTelemetry : ISiemIntegrationTelemetry
    {
        /// <summary>
        /// Serialized under the key numSiemDataConnectionsEnabled.
        /// </summary>
        [DataMember(Name = "numSiemDataConnectionsEnabled"),
        JsonProperty(PropertyName = "numSiemDataConnectionsEnabled")]
        public int NumSiemDataConnectionsEnabled { get; set; }

        /// <summary>
        /// Serialized as "timestamp". GetData returns this telemetry only while the filter's mark
        /// is at or below this value, then moves the mark to this value plus one.
        /// </summary>
        [DataMember(Name = "timestamp"),
        JsonProperty("timestamp")]
        public long EpochTimestamp { get; set; }
    }
}
