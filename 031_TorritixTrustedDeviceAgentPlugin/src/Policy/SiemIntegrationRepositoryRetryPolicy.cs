using Torritix.TrustedDevice.PolicyManager.Interfaces;
using Newtonsoft.Json;
using System;
using System.Xml.Serialization;

namespace Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Policy
{
    /// <summary>
    /// Data structure containing SIEM Integration event transporter retry data
    /// </summary>
    [Serializable]
    [JsonObject]
    [RegistryOverrideGroup("SiemIntegrationPolicy")]
    public sealed class SiemIntegrationRepositoryRetryPolicy : IEquatable<SiemIntegrationRepositoryRetryPolicy>, IPolicyObject
    {
        /// <summary>
        /// Both intervals are plain minutes and no range is enforced in this class. Readers get
        /// whatever value was deserialized, including zero or negative numbers.
        /// </summary>
        public const int DefaultTransientRetryIntervalInMinutes = 5;
        public const int DefaultRetryIntervalInMinutes = 60;

        [JsonProperty(nameof(TransientRetryIntervalInMinutes))]
        [XmlElement(nameof(TransientRetryIntervalInMinutes))]
        public int TransientRetryIntervalInMinutes { get; set; } = DefaultTransientRetryIntervalInMinutes;

        [JsonProperty(nameof(RetryIntervalInMinutes))]
        [XmlElement(nameof(RetryIntervalInMinutes))]
        public int RetryIntervalInMinutes { get; set; } = DefaultRetryIntervalInMinutes;

        /// <summary>
        /// Compare this SiemIntegration retry policy to the specified object (if possible)
        /// </summary>
        /// <param name="other">The SiemIntegration retry policy to compare to.</param>
        /// <returns></returns>
        public bool Equals(SiemIntegrationRepositoryRetryPolicy? other)
        {
            if (other == null)
            {
                return false;
            }

            if (this.TransientRetryIntervalInMinutes != other.TransientRetryIntervalInMinutes)
            {
                return false;
            }
            if (this.RetryIntervalInMinutes != other.RetryIntervalInMinutes)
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
            return Equals(obj as SiemIntegrationRepositoryRetryPolicy);
        }

        /// <summary>
        /// Override the base implementation of the GetHashCode method.
        /// </summary>
        /// <returns></returns>
        #pragma warning disable CA1065
        public override int GetHashCode()
        {
            Int32 hashCode = 0;

            // An int hashes to its own value, so the defaults give 5 ^ 60 = 57. Swapping the two
            // values gives the same hash, but Equals still tells them apart because it compares
            // each field separately.
            hashCode ^= this.TransientRetryIntervalInMinutes.GetHashCode();
            hashCode ^= this.RetryIntervalInMinutes.GetHashCode();

            return hashCode;
        }
        #pragma warning restore CA1065
    }
}
