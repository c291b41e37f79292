using Torritix.TrustedDevice.PolicyManager.Interfaces;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Xml.Serialization;

namespace Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Policy
{
    /// <summary>
    /// Data structure for SIEM Integration repository
    /// </summary>
    [Serializable]
    [JsonObject]
    [RegistryOverrideGroup("SiemIntegrationPolicy")]
    public sealed class SiemIntegrationRepositoryPolicy : IEquatable<SiemIntegrationRepositoryPolicy>, IPolicyObject
    {
        #region Properties

        /// <summary>
        /// This uses the same registry override value name as
        /// SiemIntegrationRepositoryDataSourcePolicy.SourceString.
        /// </summary>
        [JsonProperty(nameof(Name))]
        [XmlElement(nameof(Name))]
        [RegistryOverrideProperty("_{4B10AEE7-5C4E-4ABB-987A-DE38C61851AE}", RegistryValueKind.String)]
        public string Name { get; set; } = string.Empty;

        /// <summary>
        /// The nested sections are created here and JSON nulls are ignored, so they are never null
        /// unless a caller assigns null. Equals and GetHashCode rely on that and call them without
        /// null checks. They have setters so XmlSerializer can read and write them. Json.NET fills
        /// these existing instances rather than assigning new ones.
        /// </summary>
        [JsonProperty(nameof(Connection), NullValueHandling = NullValueHandling.Ignore)]
        [XmlElement(nameof(Connection))]
        [RegistryOverrideProperty(nameof(Connection), RegistryValueKind.None)]
        public SiemIntegrationRepositoryConnectionPolicy Connection { get; set; } = new SiemIntegrationRepositoryConnectionPolicy();

        [JsonProperty(nameof(Registration), NullValueHandling = NullValueHandling.Ignore)]
        [XmlElement(nameof(Registration))]
        [RegistryOverrideProperty(nameof(Registration), RegistryValueKind.None)]
        public SiemIntegrationRepositoryRegistrationPolicy Registration { get; set; } = new SiemIntegrationRepositoryRegistrationPolicy();

        [JsonProperty(nameof(Retry), NullValueHandling = NullValueHandling.Ignore)]
        [XmlElement(nameof(Retry))]
        public SiemIntegrationRepositoryRetryPolicy Retry { get; set; } = new SiemIntegrationRepositoryRetryPolicy();

        [JsonProperty(nameof(Events), NullValueHandling = NullValueHandling.Ignore)]
        [XmlElement(nameof(Events))]
        [RegistryOverrideProperty(nameof(Events), RegistryValueKind.None)]
        public SiemIntegrationRepositoryEventsPolicy Events { get; set; } = new SiemIntegrationRepositoryEventsPolicy();

        [JsonProperty(nameof(Digest), NullValueHandling = NullValueHandling.Ignore)]
        [XmlElement(nameof(Digest))]
        [RegistryOverrideProperty(nameof(Digest), RegistryValueKind.None)]
        public SiemIntegrationRepositoryDigestPolicy Digest { get; set; } = new SiemIntegrationRepositoryDigestPolicy();
        #endregion

        /// <summary>
        /// Compare this SiemIntegration Repository Policy to the specified object (if possible)
        /// </summary>
        /// <param name="other">The SiemIntegration Repository policy to compare to.</param>
        /// <returns></returns>
        public bool Equals(SiemIntegrationRepositoryPolicy? other)
        {
            if (other == null)
            {
                return false;
            }

            // Name is compared ordinally and case-sensitively, and null matches only null.
            if (this.Name == null && other.Name != null)
            {
                return false;
            }
            if (this.Name != null && !this.Name.Equals(other.Name))
            {
                return false;
            }
            // Each section is compared by value through its own Equals, down to the individual
            // data sources.
            if (!this.Connection.Equals(other.Connection))
            {
                return false;
            }
            if (!this.Registration.Equals(other.Registration))
            {
                return false;
            }
            if (!this.Retry.Equals(other.Retry))
            {
                return false;
            }
            if (!this.Events.Equals(other.Events))
            {
                return false;
            }
            if (!this.Digest.Equals(other.Digest))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Override the object version of the Equals method to call the specific implementation
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object? obj)
        {
            return Equals(obj as SiemIntegrationRepositoryPolicy);
        }

        /// <summary>
        /// Override the base implementation of the GetHashCode method.
        /// </summary>
        /// <returns></returns>
        #pragma warning disable CA1065 // Do not raise exceptions in unexpected locations
        public override int GetHashCode()
        {
            Int32 hashCode = 0;

            // This combines the same members that Equals compares, so equal policies hash equally.
            // The hash follows the nested sections' current values, so changing one after the
            // policy is stored as a dictionary key or set member makes it unfindable.
            hashCode ^= this.Name?.GetHashCode() ?? 0;
            hashCode ^= this.Connection.GetHashCode();
            hashCode ^= this.Registration.GetHashCode();
            hashCode ^= this.Retry.GetHashCode();
            hashCode ^= this.Events.GetHashCode();
            hashCode ^= this.Digest.GetHashCode();

            return hashCode;
        }
        #pragma warning restore CA1065
    }
}
