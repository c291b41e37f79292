using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Torritix.TrustedDevice.Agent.Plugin.SecuredComponentVerification.Interfaces;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.Constants;
using Torritix.TrustedDevice.PolicyManager.Interfaces;
using Microsoft.Win32;

namespace Torritix.TrustedDevice.Agent.Plugin.SecuredComponentVerification.Policy
{
    /// <summary>
    /// The SecuredComponentVerification Agent uses this policy to control the plugin.
    /// </summary>
    [Serializable()]
    [XmlRootAttribute("SecuredComponentVerificationPolicy")]
    [RegistryOverrideGroup("SecuredComponentVerificationPolicy")]
    public sealed class ScvPolicy : IScvPolicy
    {
        /// <summary>
        /// Policy group name. The policy name matches the registry override base key.
        /// </summary>
        public const string PolicyName = "SecuredComponentVerificationPolicy";

        /// <summary>
        /// Default delay in minutes before the first verification.
        /// </summary>
        public const int DefaultDelayedStartupInMinutes = 0;

        /// <summary>
        /// Default interval in minutes between verifications.
        /// </summary>
        public const int DefaultSecuredComponentVerificationIntervalInMinutes = 1440;

        /// <summary>
        /// Default server Production
        /// </summary>
        public const string DefaultProductionServer = "https://scvv.service.example";

        /// <summary>
        /// Default server Development
        /// </summary>
        public const string DefaultDevServer = "https://scvv.service.dev.example";

        /// <summary>
        /// Default server Test
        /// </summary>
        public const string DefaultTestServer = "https://scvv.service.test.example";

        /// <summary>
        /// Default server Staging
        /// </summary>
        public const string DefaultStagingServer = "https://scvv.service.staging.example";

        /// <summary>
        /// Default milliseconds to wait after network reconnects before re-attestation.
        /// </summary>
        public const int DefaultWaitMilliseconds = 5000;

        /// <summary>
        /// Indicates the server error network retry. 
        /// Since SCVV attestation takes longer when compared to other plugins
        /// keeping the retry limit to 3.
        /// </summary>
        public const int DefaultSoftErrorRetryLimit = 3;

        /// <summary>
        /// Indicates the hard error networks retry. 
        /// For hard errors like unable to connect to device registration server or server delayed response retry once
        /// </summary>
        public const int DefaultHardErrorRetryLimit = 1;

        /// <summary>
        /// After how many minutes of the launch to start Secured Component Verification Agent.
        /// </summary>
        [XmlElement("DelayedStartupInMinutes")]
        public int DelayedStartupInMinutes { get; set; } = DefaultDelayedStartupInMinutes;


        /// <summary>
        /// Returns the interval in minutes between measurement validations.
        /// </summary>
        [XmlElement("SecuredComponentVerificationIntervalInMinutes")]
        public int SecuredComponentVerificationIntervalInMinutes { get; set; } = DefaultSecuredComponentVerificationIntervalInMinutes;

        public void LogPolicyValues(ILogHelper logHelper)
        {
            // Fails fast on a missing logger instead of failing at the log call.
            if (logHelper == null)
            {
                throw new ArgumentNullException(nameof(logHelper));
            }

            // BaseUri is logged as the raw index into the server list, not as the address it
            // selects.
            logHelper.LogInfo($"DelayedStartupInMinutes: {DelayedStartupInMinutes}, SecuredComponentVerificationIntervalInMinutes: {SecuredComponentVerificationIntervalInMinutes}, BaseUri: {BaseUri}");
        }
        /// <summary>
        /// Gets or sets the milliseconds to wait after the network reconnects.
        /// </summary>
        [XmlElement("WaitMillisecondsAfterReconnect")]
        public int WaitMillisecondsAfterReconnect { get; set; } = DefaultWaitMilliseconds;

        /// <summary>
        /// This is for network disconnect retry.
        /// </summary>
        [XmlElement("SoftFailureRetryCount")]
        public int SoftFailureRetryCount { get; set; } = DefaultSoftErrorRetryLimit;

        /// <summary>
        /// This is for network disconnect hard errors retry.
        /// </summary>
        [XmlElement("HardFailureRetryCount")]
        public int HardFailureRetryCount { get; set; } = DefaultHardErrorRetryLimit;

        /// <summary>
        /// Gets or sets the servers to communicate with.
        /// </summary>
        /// <value>
        /// The servers.
        /// </value>
        [XmlIgnore]
        public List<string> Servers { get; set; } = new List<string>() { DefaultProductionServer, DefaultStagingServer, DefaultTestServer, DefaultDevServer };

        /// <summary>
        /// Gets or sets the index to the base URL of the servers.
        /// </summary>
        /// <value>
        /// The index of the value of the base URL.
        /// </value>
        [XmlElement("BaseUri")]
        [RegistryOverrideProperty("BaseUri", RegistryValueKind.DWord)]
        public int BaseUri { get; set; } = ServerCommunicationConstants.DefaultCommunicationServerIndex;

        /// <summary>
        /// Gets or sets the server root certificates. The indices of the certificates and their containing lists are aligned with those of the servers. 
        /// </summary>
        /// <value>
        /// Base-64-encoded server root certificates.
        /// </value>
        [XmlIgnore]
        public List<List<string>> ServerRootCertificates { get; set; } = ServerCommunicationConstants.ServerRootCertificates;

        /// <summary>
        /// Gets or sets the servers to send device info to.
        /// </summary>
        /// <value>
        /// The URLs for device-info. This will be the same as the Servers property in most circumstances.
        /// </value>
        [XmlIgnore]
        public List<string> DevRegServers { get; set; } = null;

        /// <summary>
        /// Gets or sets the root certificates for the device-info servers. The indices of the certificates and their containing lists are aligned with those of the Device-Info servers
        /// property. This will be the same as the ServerRootCertificates property in most circumstances.
        /// </summary>
        /// <value>
        /// Base-64-encoded server root certificates.
        /// </value>
        [XmlIgnore]
        public List<List<string>> DevRegServerRootCertificates { get; set; } = null;


        /// <summary>
        /// Returns true if the ScvPolicy instances are equal.
        /// </summary>
        public bool Equals(IScvPolicy other)
        {
            // Any one difference makes the policies unequal. The first two checks hand the shared
            // device-registration and network-retry settings to the common helpers, so only the
            // two timing values are compared directly.
            if (other == null ||
                false == ServerCommunicationConstants.EquivalentDeviceRegistrationPolicy(this, other) ||
                false == ServerCommunicationConstants.EquivalentNetworkRetryPolicy(this, other) ||
                DelayedStartupInMinutes != other.DelayedStartupInMinutes ||
                SecuredComponentVerificationIntervalInMinutes != other.SecuredComponentVerificationIntervalInMinutes)
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// Returns true if the ScvPolicy instances are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The "as" cast yields null for anything that is not an IScvPolicy, and the typed
            // overload then returns false instead of throwing.
            return Equals(obj as IScvPolicy);
        }


        public override int GetHashCode()
        {
            // Equal policies must give equal hashes, so this combines exactly the parts that
            // Equals compares; a field added to Equals must also be added here. XOR lets the terms
            // appear in any order.
            return 0 ^ ServerCommunicationConstants.GetHashCodeDeviceRegistrationPolicy(this) ^ ServerCommunicationConstants.GetHashCodeNetworkRetryPolicy(this) ^
                DelayedStartupInMinutes.GetHashCode() ^ SecuredComponentVerificationIntervalInMinutes.GetHashCode();
        }


        /// <summary>
        /// Validates the policy
        /// </summary>
        /// <param name="validationContext"></param>
        /// <returns>The validation errors; empty if the policy is valid.</returns>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            // All errors are gathered instead of stopping at the first, so one call reports every
            // bad value.
            List<ValidationResult> validationResults = new List<ValidationResult>();
            // Shared checks for the registration settings go first, followed by the retry checks
            // and then this policy's own fields.
            validationResults.AddRange(ServerCommunicationConstants.ValidateDeviceRegistrationPolicy(this));
            validationResults.AddRange(ServerCommunicationConstants.ValidateNetworkRetryPolicy(this));

            // Zero is allowed and is the default, meaning no delay before the first verification.
            if (DelayedStartupInMinutes < 0)
            {
                // The member name matches the property name, so the error can be tied to the
                // setting that caused it.
                validationResults.Add(new ValidationResult("DelayedStartupInMinutes must be greater than or equal to zero", new string[] { "DelayedStartupInMinutes" }));
            }

            // The interval must be at least one minute; zero and negatives are rejected. The
            // default of 1440 minutes is one day (24 × 60).
            if (SecuredComponentVerificationIntervalInMinutes < 1)
            {
                validationResults.Add(new ValidationResult("SecuredComponentVerificationIntervalInMinutes must be greater than or equal to one", new string[] { "SecuredComponentVerificationIntervalInMinutes" }));
            }

            // An empty list means the policy is valid.
            return validationResults;
        }

    }
}
