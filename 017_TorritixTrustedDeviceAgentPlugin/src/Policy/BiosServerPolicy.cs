using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.Constants;
using Torritix.TrustedDevice.Common.Interfaces;
using Microsoft.Win32;
using Torritix.TrustedDevice.PolicyManager.Interfaces;
using System.ComponentModel.DataAnnotations;

namespace Torritix.TrustedDevice.Agent.Plugin.BIOSServer.Policy
{
    /// <summary>
    /// Class to use for Policy.
    /// </summary>
    [Serializable]
    [XmlRoot("BIOSServerPolicy")]
    [RegistryOverrideGroup("BIOSServerPolicy", null, null)]
    public sealed class BiosServerPolicy : IDeviceRegistrationPolicy, IServerCommunicationPolicy, INetworkRetryPolicy, IPolicyObject, IEquatable<BiosServerPolicy>, IValidatableObject
    {
        /// <summary>
        /// Policy type
        /// </summary>
        public const string PolicyName = "BIOSServerPolicy";

        /// <summary>
        /// Default server URL throughout the plugin
        /// </summary>
        public const string DefaultProductionServer = "https://bas.solution.production.example/";

        /// <summary>
        /// Dev server
        /// </summary>
        public const string DefaultDevServer = "https://bas.solution.dev.example/";

        /// <summary>
        /// Test/QA server
        /// </summary>
        public const string DefaultTestServer = "https://bas.solution.test.example/";

        /// <summary>
        /// Staging server
        /// </summary>
        public const string DefaultStagingServer = "https://bas.solution.staging.example/";
        
        /// <summary>
        /// Default net read/write/connect timeout when we reconnect
        /// </summary>
        public const int DefaultWaitMilliseconds = 5000;

        /// <summary>
        /// Num retries for soft error
        /// </summary>
        public const int DefaultSoftErrorRetryLimit = 3;

        /// <summary>
        /// Num retries for hard error
        /// </summary>
        public const int DefaultHardErrorRetryLimit = 1;

        #region Network

        /// <summary>
        /// Collection of server Uri's. For disconnected devices it is just the server.
        /// </summary>
        [XmlIgnore]
        public List<string> Servers { get; set; }

        /// <summary>
        /// Gets or sets the base URL for BIOS server.
        /// </summary>
        [XmlElement("BaseUri")]
        [RegistryOverrideProperty("BaseUri", RegistryValueKind.DWord)]
        public int BaseUri { get; set; }

        /// <summary>
        /// List of Root server CA certificates for regular server
        /// </summary>
        [XmlIgnore]
        public List<List<string>> ServerRootCertificates { get; set; }

        /// <summary>
        /// The amount of time before trying to reconnect to the server after a connection has been lost.
        /// </summary>
        [XmlElement("WaitMillisecondsAfterReconnect")]
        public int WaitMillisecondsAfterReconnect { get; set; }

        #endregion

        #region NetWork Retry Policy

        /// <summary>
        /// Limit of retries when we encounter a soft network communication error.
        /// </summary>
        [XmlElement("SoftFailureRetryCount")]
        public int SoftFailureRetryCount { get; set; }

        /// <summary>
        /// Limit of retries when we encounter a hard network communication error.
        /// </summary>
        [XmlElement("HardFailureRetryCount")]
        public int HardFailureRetryCount { get; set; }

        #endregion

        #region DeviceRegistration

        /// <summary>
        /// Bios Server registration servers
        /// </summary>
        [XmlIgnore]
        public List<string> DevRegServers { get; set; }

        /// <summary>
        /// Bios Server registration server certificates
        /// </summary>
        [XmlIgnore]
        public List<List<string>> DevRegServerRootCertificates { get; set; }

        #endregion

        /// <summary>
        /// Logs the current policy values.
        /// </summary>
        /// <param name="logHelper">Log Helper</param>
        public void LogPolicyValues(ILogHelper logHelper)
        {
            // Fails before anything is written, so a missing helper never produces a partial log.
            if (logHelper == null)
            {
                throw new ArgumentNullException(nameof(logHelper));
            }

            // BaseUri is the only value written here. The server lists, certificates, wait time
            // and retry counts do not appear in this log.
            logHelper.LogInfo($"BaseUri: {BaseUri}");
        }

        #region IEquatable

        /// <summary>
        /// Optimized comparer, stops checking when not equal
        /// </summary>
        /// <param name="other">BiosServerPolicy other object</param>
        /// <returns>true if equals, false otherwise</returns>
        public bool Equals(BiosServerPolicy other)
        {
            // Two policies are equal only when both the device registration helper and the network
            // retry helper agree. The || chain stops at the first mismatch, and a null other
            // returns false before either helper runs.
            if ((other == null) ||
            !ServerCommunicationConstants.EquivalentDeviceRegistrationPolicy(this, other) ||
            !ServerCommunicationConstants.EquivalentNetworkRetryPolicy(this, other))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Equals is overwritten whilst maintaining normal functionality, but adding overhead with casting and 
        /// calling IEquatable.Equals. This should only be used for interacting with object type instance. 
        /// Preference should always be to use the IEquatable instances.
        /// </summary>
        /// <param name="obj">Boxed object</param>
        /// <returns>true if equals, false otherwise</returns>
        public override bool Equals(object obj)
        {
            // The as cast turns any object that is not a BiosServerPolicy, or null, into null, so
            // this returns false instead of throwing.
            return Equals(obj as BiosServerPolicy);
        }

        /// <summary>
        /// Hash Code equals
        /// </summary>
        /// <returns>hash code</returns>
        public override int GetHashCode()
        {
            // This must stay in step with Equals: it combines the hashes of the same two helpers,
            // so equal policies hash alike. If a helper is added to Equals, add its hash here too.
            // XOR with 0 leaves the value unchanged.
            return 0 ^
            ServerCommunicationConstants.GetHashCodeDeviceRegistrationPolicy(this) ^
            ServerCommunicationConstants.GetHashCodeNetworkRetryPolicy(this);
        }
        #endregion IEquatable

        #region ValidatableObject

        /// <summary>
        /// Validate the object
        /// </summary>
        /// <param name="validationContext">validation context</param>
        /// <returns>an Enumerable for the validation results</returns>
        public System.Collections.Generic.IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            var result = new List<ValidationResult>();

            // Registration results come first, then network retry results. An empty list means
            // both helpers found nothing to report. A failure in one set does not stop the other
            // set from being checked.
            result.AddRange(ServerCommunicationConstants.ValidateDeviceRegistrationPolicy(this));
            result.AddRange(ServerCommunicationConstants.ValidateNetworkRetryPolicy(this));

            return result;
        }

        #endregion ValidatableObject
    }
}
