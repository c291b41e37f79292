using Torritix.TrustedDevice.PolicyManager.Interfaces;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Policy
{
    /// <summary>
    /// Data structure for SIEM Integration events used for repository queries.
    /// </summary>
    [Serializable]
    [JsonObject]
    [RegistryOverrideGroupAttribute("SiemIntegrationPolicy")]
    public sealed class SiemIntegrationRepositoryEventsPolicy : IEquatable<SiemIntegrationRepositoryEventsPolicy>, IPolicyObject
    {
        [JsonProperty(nameof(DataSources))]
        [XmlArray(nameof(DataSources))]
        [XmlArrayItem("DataSource")]
        [RegistryOverrideArrayProperty(nameof(DataSources), RegistryValueKind.None)]
        public List<SiemIntegrationRepositoryDataSourcePolicy> DataSources { get; set; } = new List<SiemIntegrationRepositoryDataSourcePolicy>();

        /// <summary>
        /// Compare this SiemIntegration events policy to the specified object (if possible)
        /// </summary>
        /// <param name="other">The SiemIntegration events policy to compare to.</param>
        /// <returns></returns>
        public bool Equals(SiemIntegrationRepositoryEventsPolicy? other)
        {
            if (other == null)
            {
                return false;
            }

            // Length is checked first so that indexing other.DataSources in the loop stays within
            // range.
            if (this.DataSources.Count != other.DataSources.Count)
            {
                return false;
            }
            // Order-sensitive: identical sources in another order are unequal.
            for (int index = 0; index < this.DataSources.Count; index++)
            {
                // A null entry matches only a null entry at the same index. A non-null entry
                // against null fails because that entry's Equals rejects null.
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
            return Equals(obj as SiemIntegrationRepositoryEventsPolicy);
        }

        /// <summary>
        /// Override the base implementation of the GetHashCode method.
        /// </summary>
        /// <returns></returns>
        #pragma warning disable CA1065 // Do not raise exceptions in unexpected locations
        public override int GetHashCode()
        {
            Int32 hashCode = 0;

            // XOR is order-independent, which is still consistent with Equals because equal lists
            // contain equal entries. An empty list hashes to 0.
            foreach (SiemIntegrationRepositoryDataSourcePolicy ds in this.DataSources)
            {
                hashCode ^= ds != null ? ds.GetHashCode() : 0;
            }

            return hashCode;
        }
        #pragma warning restore CA1065
    }
}
