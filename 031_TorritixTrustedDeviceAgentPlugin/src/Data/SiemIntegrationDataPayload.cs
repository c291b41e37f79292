/*
 * Bundles one endpoint description with a list of SIEM records, the record type that each
 * ProcessData method returns, into a single serializable unit. Both members start as new, empty
 * objects, so a freshly built payload serializes with non-null "endpoint" and "records" keys.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Interfaces;
using System.Runtime.Serialization;


namespace Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Data
{
    /// <summary>
    /// A payload object containing the serializable data that can be sent via
    /// SiemIntegrationDataConnection.
    /// </summary>
    [Serializable]
    [DataContract(Name = "SiemIntegrationDataPayload"), JsonObject]
    public class SiemIntegrationDataPayload : ISiemIntegrationDataPayload
    {
        /// <summary>
        /// Starts with all three identifiers unset until a caller fills them in.
        /// </summary>
        [DataMember(Name = "endpoint"),
        JsonProperty("endpoint")]
        public SiemIntegrationEndpoint Endpoint { get; set; } = new SiemIntegrationEndpoint();

        /// <summary>
        /// The list is mutable, so callers add records to it rather than replacing it.
        /// </summary>
        [DataMember(Name = "records"),
        JsonProperty("records")]
        public List<SiemIntegrationRecord> Records { get; set; } = new List<SiemIntegrationRecord>();
    }
}
