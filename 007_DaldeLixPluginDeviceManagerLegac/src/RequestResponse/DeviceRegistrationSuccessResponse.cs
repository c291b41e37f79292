/*
 * Body expected from a successful registration POST. With Required.Always, Newtonsoft.Json throws
 * if any of the four keys is missing or null, so a partial reply fails deserialization instead of
 * producing empty fields. PerformRegistration reads the IDs and passes all four values to storage.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace DaldeLix.Plugin.DeviceManager.Legacy.RequestResponse
{
    /// <summary>
    /// the message contains the properties to be deserialized on a successful device POST registration request
    /// </summary>
    [DataContract]
    public class DeviceRegistrationSuccessResponse
    {
        /// <summary>
        /// Parsed with Guid.Parse into AgentID, so it must be a GUID string.
        /// </summary>
        [JsonProperty("deviceUUID", Required = Required.Always)]
        [DataMember(Name = "deviceUUID", IsRequired = true)]
        public string deviceUUID { get; set; }

        [JsonProperty("tenantUUID", Required = Required.Always)]
        [DataMember(Name = "tenantUUID", IsRequired = true)]
        public string tenantUUID { get; set; }

        [JsonProperty("identityCert", Required = Required.Always)]
        [DataMember(Name = "identityCert", IsRequired = true)]
        public string IdentityCert { get; set; }

        /// <summary>
        /// A list of certificate strings, passed unchanged to the base StoreRegistrationResponse.
        /// </summary>
        [JsonProperty("tenantPublicCert", Required = Required.Always)]
        [DataMember(Name = "tenantPublicCert", IsRequired = true)]
        public List<string> TenantPublicCert { get; set; }
    }
}
