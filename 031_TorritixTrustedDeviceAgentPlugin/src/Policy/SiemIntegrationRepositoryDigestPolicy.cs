using Torritix.TrustedDevice.PolicyManager.Interfaces;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Policy
{
    /// <summary>
    /// Data structure for SIEM Integration digest values used for repository queries and transmission.
    /// </summary>
    [Serializable]
    [JsonObject]
    [RegistryOverrideGroupAttribute("SiemIntegrationPolicy")]
    public sealed class SiemIntegrationRepositoryDigestPolicy : IEquatable<SiemIntegrationRepositoryDigestPolicy>, IPolicyObject
    {
        /// <summary>
        /// 1440 minutes is one day.
        /// </summary>
        public const int DefaultDigestRefreshIntervalInMinutes = 1440;

        [JsonProperty(nameof(DigestRefreshIntervalInMinutes))]
        [XmlElement(nameof(DigestRefreshIntervalInMinutes))]
        [RegistryOverrideProperty(nameof(DigestRefreshIntervalInMinutes), RegistryValueKind.DWord)]
        public int DigestRefreshIntervalInMinutes { get; set; } = DefaultDigestRefreshIntervalInMinutes;

        [JsonProperty(nameof(DataSources))]
        [XmlArray(nameof(DataSources))]
        [XmlArrayItem("DataSource")]
        [RegistryOverrideArrayProperty(nameof(DataSources), RegistryValueKind.None)]
        public List<SiemIntegrationRepositoryDataSourcePolicy> DataSources { get; set; } = new List<SiemIntegrationRepositoryDataSourcePolicy>();

        /// <summary>
        /// Compare this SiemIntegration digest policy to the specified object (if possible)
        /// </summary>
        /// <param name="other">The SiemIntegration digest policy to compare to.</param>
        /// <returns></returns>
        public bool Equals(SiemIntegrationRepositoryDigestPolicy? other)
        {
            if (other == null)
            {
                return false;
            }

            if (this.DigestRefreshIntervalInMinutes != other.DigestRefreshIntervalInMinutes)
            {
                return false;
            }

            // A length mismatch returns early, which also keeps the index loop below within the
            // bounds of other.DataSources.
            if (this.DataSources.Count != other.DataSources.Count)
            {
                return false;
            }
            // Order matters: the same sources listed in a different order compare unequal.
            for (int index = 0; index < this.DataSources.Count; index++)
            {
                // A null entry matches only a null entry at the same index. A non-null entry
                // against null is unequal because its own Equals rejects null.
                if (this.DataSources[index] == null && other.DataSources[index] != null)
                {
                    return false;
                }
                if (this.DataSources[index] != null && !this.DataSources[index].Equals(other.DataSources[index]))
                {
                    return false;
                }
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
            return this.Equals(obj as SiemIntegrationRepositoryDigestPolicy);
        }

        /// <summary>
        /// Override the base implementation of the GetHashCode method.
        /// </summary>
        /// <returns></returns>
        #pragma warning disable CA1065 // Do not raise exceptions in unexpected locations
        public override int GetHashCode()
        {
            Int32 hashCode = 0;

            // An int hashes to its own value, so the default interval contributes 1440.
            hashCode ^= this.DigestRefreshIntervalInMinutes.GetHashCode();

            // XOR ignores order. This still agrees with the order-sensitive Equals, because equal
            // lists hold equal entries and so hash the same.
            foreach (SiemIntegrationRepositoryDataSourcePolicy ds in this.DataSources)
            {
                hashCode ^= ds != null ? ds.GetHashCode() : 0;
            }

            return hashCode;
        }
        #pragma warning restore CA1065
    }
}
