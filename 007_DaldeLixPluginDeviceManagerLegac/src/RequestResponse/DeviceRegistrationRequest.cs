/*
 * Body of the registration POST. The JSON and DataContract names match. With Required.Always,
 * Newtonsoft.Json throws on serialization if any property is null, so an incomplete request is
 * never sent.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace DaldeLix.Plugin.DeviceManager.Legacy.RequestResponse
{
    /// <summary>
    /// this class contains the properties sent to the server for device registration
    /// </summary>
    [DataContract]
    public class DeviceRegistrationRequest
    {
        /// <summary>
        /// The tenant name is sent under the JSON key tenantId.
        /// </summary>
        [JsonProperty("tenantId", Required = Required.Always)]
        [DataMember(Name = "tenantId", IsRequired = true)]
        public string TenantName { get; set; }

        /// <summary>
        /// Holds the CSR after StripToBase64Only has processed its PEM.
        /// </summary>
        [JsonProperty("csr", Required = Required.Always)]
        [DataMember(Name = "csr", IsRequired = true)]
        public string Csr { get; set; }

        [JsonProperty("serviceTag", Required = Required.Always)]
        [DataMember(Name = "serviceTag", IsRequired = true)]
        public string ServiceTag { get; set; }

        /// <summary>
        /// Holds the device properties already serialized to a JSON string, so they are sent as a
        /// string value, not as a nested object.
        /// </summary>
        [JsonProperty("deviceAttribs", Required = Required.Always)]
        [DataMember(Name = "deviceAttribs", IsRequired = true)]
        public string DeviceAttributes { get; set; }
    }
}
