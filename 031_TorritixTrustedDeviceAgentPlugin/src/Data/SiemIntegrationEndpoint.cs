/*
 * Identifies the reporting device within a payload by its hardware ID, fqdn and service tag, each
 * stored as a plain string.
 */
using System;
using Newtonsoft.Json;
using System.Runtime.Serialization;


namespace Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Data
{
    [Serializable]
    [DataContract(Name = "SiemIntegrationEndpoint"), JsonObject]
    public class SiemIntegrationEndpoint
    {
        /// <summary>
        /// The lower-camel-case names are fixed by both attributes, so the serialized keys stay
        /// stable if the properties are renamed.
        /// </summary>
        [DataMember(Name = "hardwareId"),
        JsonProperty("hardwareId")]
        public string HardwareId { get; set; }

        [DataMember(Name = "fqdn"),
        JsonProperty("fqdn")]
        public string Fqdn { get; set; }

        [DataMember(Name = "serviceTag"),
        JsonProperty("serviceTag")]
        public string ServiceTag { get; set; }
    }
}
