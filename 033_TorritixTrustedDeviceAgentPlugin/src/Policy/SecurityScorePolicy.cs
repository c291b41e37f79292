namespace Torritix.TrustedDevice.Agent.Plugin.SSDataPublisher.Policy
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Xml.Serialization;
    using Torritix.TrustedDevice.Agent.Plugin.SSDataPublisher.Interfaces;
    using Torritix.TrustedDevice.Common;
    using Torritix.TrustedDevice.Common.Constants;
    using Torritix.TrustedDevice.PolicyManager.Interfaces;
    using Microsoft.Win32;

    /// <summary>
    /// This class contains a set of properties related to the Security Score plugin policies
    /// </summary>
    [Serializable]
    [XmlRoot(PolicyName)]
    [RegistryOverrideGroupAttribute(PolicyName)]
    public sealed class SecurityScorePolicy : ISecurityScorePolicy, IPolicyObject, IEquatable<ISecurityScorePolicy>, IValidatableObject
    {
        /// <summary>
        /// The local store policy XML file name
        /// </summary>
        public const string PolicyName = "SecurityScorePolicy";

        /// <summary>
        /// The default value to use when reading XML policy string
        /// </summary>
        public const bool DefaultSecurityScoreEnabled = true;

        /// <summary>
        /// The default value use to delay server connection after startup
        /// </summary>
        public const int DefaultDelayedStartupInMinutes = 15;

        /// <summary>
        /// The default value to use when reading XML policy string
        /// </summary>   
        public const int DefaultSecurityScoreAssessmentIntervalInMinutes = 1440;

        /// <summary>
        /// The default production server URL base
        /// </summary>
        public const string DefaultProductionServer = @"https://cds.service.scoring.example/";

        /// <summary>
        /// The default dev server URL base
        /// </summary>
        public const string DefaultDevServer = @"https://cds.service.dev-scoring.example/";

        /// <summary>
        /// The default test server URL base
        /// </summary>
        public const string DefaultTestServer = @"https://cds.service.test-scoring.example/";

        /// <summary>
        /// The default staging server URL base
        /// </summary>
        public const string DefaultStagingServer = @"https://cds.service.staging.scoring.example/";

        /// <summary>
        /// The default value to use when reading XML policy string
        /// </summary>
        public const int DefaultWaitMilliseconds = 5000;

        /// <summary>
        /// The default value to use when reading XML policy string
        /// </summary>
        public const int DefaultSoftErrorRetryLimit = 3;

        /// <summary>
        /// The default value to use when reading XML policy string
        /// </summary>
        public const int DefaultHardErrorRetryLimit = 1;

        /// <summary>
        /// Gets or sets a value indicating whether Security Score processing is enabled:
        /// True = Enabled; False = Disabled
        /// </summary>
        [XmlElement("SecurityScoreEnabled")]
        public bool SecurityScoreEnabled { get; set; } = DefaultSecurityScoreEnabled;

        /// <summary>
        /// Gets or sets a value indicate the number of minutes to wait before establishing a
        /// connection to the server.  This is to prevent lots of devices attempting to 
        /// connect to a server at the same time after some interruption.
        /// </summary>
        [XmlElement("DelayedStartupInMinutes")]
        public int DelayedStartupInMinutes { get; set; } = DefaultDelayedStartupInMinutes;

        /// <summary>
        /// Gets or sets a value indicating the minimum number of minutes between
        /// Security Score assessments and publishing results to the server.
        /// </summary>
        [XmlElement("SecurityScoreAssessmentIntervalInMinutes")]
        public int SecurityScoreAssessmentIntervalInMinutes { get; set; } = DefaultSecurityScoreAssessmentIntervalInMinutes;

        /// <summary>
        /// Gets or sets a value indicating which specific algorithms are used when
        /// considering operating sytem checks as part of the Security Score
        /// assessment.
        /// </summary>
        [XmlElement("SecurityScoreAlgorithmIndex")]
        public SecurityScoreAlgorithmIndex SecurityScoreAlgorithmIndex { get; set; }

        /// <summary>
        /// Gets or sets fully qualified URIs of the servers the results are sent to.
        /// This value can be over-written in the registry. This is a set of one or more related strings.
        /// </summary>
        [XmlIgnore]
        public List<string> Servers { get; set; }

        /// <summary>
        /// Gets or sets integer representing which Server URL in Servers property is 
        /// to be used initially
        /// </summary>
        [XmlElement("BaseUri")]
        [RegistryOverridePropertyAttribute("BaseUri", RegistryValueKind.DWord)]
        public int BaseUri { get; set; }

        /// <summary>
        /// Gets or sets collection of strings where each string is base64 encoded certificate. 
        /// It represents root certificates for Security Score Servers.
        /// This is a set of one or more related strings.
        /// </summary>
        [XmlIgnore]
        public List<List<string>> ServerRootCertificates { get; set; }

        /// <summary>
        /// Gets or sets fully qualified URIs of the device registration servers.
        /// This is a set of one or more related strings.
        /// </summary>
        [XmlIgnore]
        public List<string> DevRegServers { get; set; }

        /// <summary>
        /// Gets or sets a value representing configured expected
        /// device registration server root certificates.
        /// This is a set of one or more related strings.
        /// </summary>
        [XmlIgnore]
        public List<List<string>> DevRegServerRootCertificates { get; set; }

        /// <summary>
        /// Gets or sets a value representing the policy value for the amount of time to wait after reconnect
        /// </summary>
        [XmlElement("WaitMillisecondsAfterReconnect")]
        public int WaitMillisecondsAfterReconnect { get; set; } = DefaultWaitMilliseconds;

        /// <summary>
        /// Gets or sets a value representing the policy value for the soft error retry limit
        /// </summary>
        [XmlElement("SoftFailureRetryCount")]
        public int SoftFailureRetryCount { get; set; } = DefaultSoftErrorRetryLimit;

        /// <summary>
        /// Gets or sets a value representing the policy value for the hard error retry limit
        /// </summary>
        [XmlElement("HardFailureRetryCount")]
        public int HardFailureRetryCount { get; set; } = DefaultHardErrorRetryLimit;

        /// <summary>
        /// Logs all the policy values using the passed in logger.
        /// </summary>
        /// <param name="logHelper">The logger to publish the policy values.</param>
        public void LogPolicyValues(ILogHelper logHelper)
        {
            // A missing logger raises an ArgumentNullException rather than silently skipping the
            // log.
            if (logHelper == null)
            {
                throw new ArgumentNullException("logHelper");
            }

            // Only these four values are logged. The algorithm index, server lists, certificates
            // and retry settings do not appear in this output.
            logHelper.LogInfo($"SecurityScoreEnabled: {SecurityScoreEnabled}, DelayedStartupInMinutes: {DelayedStartupInMinutes}, SecurityScoreAssessmentIntervalInMinutes: {SecurityScoreAssessmentIntervalInMinutes}, BaseUri: {BaseUri}");
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="other">Object to compare with this Security Score Policy</param>
        /// <returns>true if the specified object is equal to the current object;
        /// otherwise, false.</returns>
        public bool Equals(ISecurityScorePolicy other)
        {
            // The null test comes first so the shared helpers never receive a null policy.
            // Equality covers the registration and retry settings through those helpers, plus the
            // four Security Score settings. A new setting is ignored by comparison until it is
            // added here.
            if ((other == null) ||
                (!ServerCommunicationConstants.EquivalentDeviceRegistrationPolicy(this, other)) ||
                (!ServerCommunicationConstants.EquivalentNetworkRetryPolicy(this, other)) ||
                (SecurityScoreEnabled != other.SecurityScoreEnabled) ||
                (DelayedStartupInMinutes != other.DelayedStartupInMinutes) ||
                (SecurityScoreAssessmentIntervalInMinutes != other.SecurityScoreAssessmentIntervalInMinutes) ||
                (SecurityScoreAlgorithmIndex != other.SecurityScoreAlgorithmIndex))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="obj">The object to compare with the current object.</param>
        /// <returns>true if the specified object is equal to the current object; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            // An object that is not an ISecurityScorePolicy becomes null through the "as" cast, so
            // the result is false rather than an exception.
            return Equals(obj as ISecurityScorePolicy);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>A hash code for the current object.</returns>
        public override int GetHashCode()
        {
            // Combines exactly the members that Equals compares, so policies that compare equal
            // always produce the same hash. Any member added to Equals must be added here too. The
            // leading 0 has no effect on the result.
            return 
                0 ^
                ServerCommunicationConstants.GetHashCodeDeviceRegistrationPolicy(this) ^
                ServerCommunicationConstants.GetHashCodeNetworkRetryPolicy(this) ^
                SecurityScoreEnabled.GetHashCode() ^
                DelayedStartupInMinutes.GetHashCode() ^
                SecurityScoreAssessmentIntervalInMinutes.GetHashCode() ^
                SecurityScoreAlgorithmIndex.GetHashCode();
        }

        /// <summary>
        /// Determines whether the specified object is valid.
        /// </summary>
        /// <param name="validationContext">The validation context.</param>
        /// <returns>
        /// A collection that holds failed-validation information.
        /// </returns>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            // Every failure is collected rather than stopping at the first one, so a single pass
            // reports all invalid settings.
            List<ValidationResult> results = new List<ValidationResult>();

            // Failures from the shared registration and retry rules come first, ahead of the
            // Security Score checks.
            results.AddRange(ServerCommunicationConstants.ValidateDeviceRegistrationPolicy(this));
            results.AddRange(ServerCommunicationConstants.ValidateNetworkRetryPolicy(this));

            // Zero is accepted and means the server connection is not delayed at all. The default
            // is 15 minutes.
            if (DelayedStartupInMinutes < 0)
            {
                results.Add(new ValidationResult(
                    "DelayedStartupInMinutes must be greater than or equal to zero",
                    new[] { "DelayedStartupInMinutes" }));
            }

            // The interval must be at least one minute, unlike the startup delay, which may be
            // zero. The default of 1440 minutes gives one assessment per 24 hours.
            if (SecurityScoreAssessmentIntervalInMinutes < 1)
            {
                results.Add(new ValidationResult(
                    "SecurityScoreAssessmentIntervalInMinutes must be greater than or equal to one",
                    new[] { "SecurityScoreAssessmentIntervalInMinutes" }));
            }

            // An enum field can hold any int value, not just the declared names, so the cast
            // catches negative values. Only the lower bound is checked here; a large undeclared
            // value still passes.
            if ((int)SecurityScoreAlgorithmIndex < 0)
            {
                results.Add(new ValidationResult(
                    "SecurityScoreAlgorithmIndex must be greater than or equal to zero",
                    new[] { "SecurityScoreAlgorithmIndex" }));
            }

            // An empty list means the policy is valid.
            return results;
        }
    }
}
