using System;
using System.Runtime.Serialization;
using Torritix.TrustedDevice.Common.Interfaces;
using Newtonsoft.Json;

namespace Torritix.TrustedDevice.Agent.Plugin.SSDataPublisher.Data
{
    /// <summary>
    ///     Contains the measurement details for several different components.
    /// </summary>
    [Serializable]
    [DataContract(Name = "CombinedMeasurements")]
    [JsonObject]
    public class SecurityScoreMeasurements : ISecurityScoreMeasurements
    {
        /// <inheritdoc />
        [DataMember(Name = "antivirus")]
        [JsonProperty("antivirus")]
        public IComponentMeasurements Antivirus { get; set; } = new ComponentMeasurements();

        /// <inheritdoc />
        [DataMember(Name = "firewall")]
        [JsonProperty("firewall")]
        public IComponentMeasurements Firewall { get; set; } = new ComponentMeasurements();

        /// <inheritdoc />
        [DataMember(Name = "diskEncryption")]
        [JsonProperty("diskEncryption")]
        public IComponentMeasurements DiskEncryption { get; set; } = new ComponentMeasurements();

        /// <inheritdoc />
        [DataMember(Name = "tpm")]
        [JsonProperty("tpm")]
        public IComponentMeasurements Tpm { get; set; } = new ComponentMeasurements();

        /// <inheritdoc />
        [DataMember(Name = "biosVerification")]
        [JsonProperty("biosVerification")]
        public IComponentMeasurements BiosVerification { get; set; } = new ComponentMeasurements();

        /// <inheritdoc />
        [DataMember(Name = "meVerification")]
        [JsonProperty("meVerification")]
        public IComponentMeasurements MEVerification { get; set; } = new ComponentMeasurements();

        /// <inheritdoc />
        [DataMember(Name = "biosIoaDetection")]
        [JsonProperty("biosIoaDetection")]
        public IComponentMeasurements BiosIoaDetection { get; set; } = new ComponentMeasurements();

        /// <inheritdoc />
        [DataMember(Name = "biosAdminPasswordSet")]
        [JsonProperty("biosAdminPasswordSet")]
        public IComponentMeasurements BiosAdminPasswordSet { get; set; } = new ComponentMeasurements();

        /// <inheritdoc />
        [DataMember(Name = "cveVerification")]
        [JsonProperty("cveVerification")]
        public IComponentMeasurements CveVerification { get; set; } = new ComponentMeasurements();

        /// <inheritdoc />
        [DataMember(Name = "scvVerification")]
        [JsonProperty("scvVerification")]
        public IComponentMeasurements ScvVerification { get; set; } = new ComponentMeasurements();
    }
}
