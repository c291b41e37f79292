using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.Constants;
using Torritix.TrustedDevice.Common.Interfaces;
using Microsoft.Win32;
using Torritix.TrustedDevice.Agent.Plugin.MEServer.Interfaces;
using Torritix.TrustedDevice.PolicyManager.Interfaces;
using System.Linq;
using System.Runtime.InteropServices;

namespace Torritix.TrustedDevice.Agent.Plugin.MEServer.Policy
{
    /// <summary>
    /// Class for MEServerPolicy's XML
    /// </summary>
    [Serializable]
    [XmlRoot("MEServerPolicy")]
    [RegistryOverrideGroup(PolicyName, null, null)]
    public sealed class MEServerPolicy : IMEServerPolicy
    {
        #region Constants

        /// <summary>
        /// The policy name
        /// </summary>
        public const string PolicyName = "MEServerPolicy";

        /// <summary>
        /// With false as the default, certificate pinning stays enabled unless a policy turns it
        /// off.
        /// </summary>
        public const bool DefaultDisableCertPinning = false;

        /// <summary>
        /// The default prod server entry
        /// </summary>
        public const string DefaultProductionServer = "https://prod.server.example/";

        /// <summary>
        /// The default dev server entry
        /// </summary>
        public const string DefaultDevServer = "https://dev.server.example/";

        /// <summary>
        /// The default test server entry
        /// </summary>
        public const string DefaultTestServer = "https://test.server.example/";

        /// <summary>
        /// The default staging server entry
        /// </summary>
        public const string DefaultStagingServer = "https://staging.server.example/";

        /// <summary>
        /// The default wait milliseconds
        /// </summary>
        public const int DefaultWaitMilliseconds = 5000;

        /// <summary>
        /// The default soft error limit
        /// </summary>
        public const int DefaultSoftErrorRetryLimit = 3;

        /// <summary>
        /// The default hard error limit
        /// </summary>
        public const int DefaultHardErrorRetryLimit = 1;

        #endregion

        #region IMEServerPolicy interface members


        /// <summary>
        /// Gets the Server entries for ME Server
        /// </summary>
        [XmlIgnore]
        public List<string> Servers { get; set; }


        /// <summary>
        /// This is the only member that carries a registry override, so a DWORD registry value
        /// under the policy group can replace the number read from the XML. The server and
        /// certificate lists are marked XmlIgnore, so they are never read from the XML document.
        /// </summary>
        [XmlElement("BaseUri")]
        [RegistryOverrideProperty("BaseUri", RegistryValueKind.DWord)]
        public int BaseUri { get; set; }


        /// <summary>
        /// Gets the Root Certificates for ME Server. Each item in this list is a fingerprint list for an mulitple array of servers
        /// In all cases, this represent a subset of the servers ordered by the value in BaseUri
        /// </summary>
        [XmlIgnore]
        public List<List<string>> ServerRootCertificates { get; set; }

        /// <summary>
        /// Gets the Server entries for Device Registration Server
        /// </summary>
        [XmlIgnore]
        public List<string> DevRegServers { get; set; }


        /// <summary>
        /// Gets the Root Certificates for Device Registration Server. Each item in this list is a fingerprint list for an mulitple array of servers
        /// In all cases, this represent a subset of the servers ordered by the value in BaseUri
        /// </summary>
        [XmlIgnore]
        public List<List<string>> DevRegServerRootCertificates { get; set; }

        /// <summary>
        /// Gets the Wait After Reconnect time in Milliseconds after the wakeup event
        /// On slow machine, network can take some time to comeup after wakeup
        /// </summary>
        [XmlElement("WaitMillisecondsAfterReconnect")]
        public int WaitMillisecondsAfterReconnect { get; set; }

        /// <summary>
        /// Gets the SoftFailure Retry Count
        /// </summary>
        [XmlElement("SoftFailureRetryCount")]
        public int SoftFailureRetryCount { get; set; }

        /// <summary>
        /// Gets the HardFailure Retry Count
        /// </summary>
        [XmlElement("HardFailureRetryCount")]
        public int HardFailureRetryCount { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Writes this message out to a log file
        /// </summary>
        /// <param name="logHelper">The log file object</param>
        public void LogPolicyValues(ILogHelper logHelper)
        {
            #region PreConditions

            if (logHelper == null)
            {
                // A missing logger fails here with the parameter name, so the error does not show
                // up later as a null dereference.
                throw new ArgumentNullException("logHelper");
            }

            #endregion

            // Only BaseUri is written. The server lists, certificates and retry counts do not
            // appear in the log.
            logHelper.LogInfo($"BaseUri: {BaseUri}");
        }

        #endregion

        #region IEquatable methods

        /// <summary>Indicates whether the current object is equal to another object of the same type.</summary>
        /// <returns>true if the current object is equal to the <paramref name="other" /> parameter; otherwise, false.</returns>
        /// <param name="other">An object to compare with this object.</param>
        public bool Equals(IMEServerPolicy other)
        {
            // Equality depends only on the two shared comparisons of device registration and
            // network retry settings, so members they do not read never affect the result. A null
            // argument returns false before either helper is called.
            if (other == null
                || !ServerCommunicationConstants.EquivalentDeviceRegistrationPolicy(this, other)
                || !ServerCommunicationConstants.EquivalentNetworkRetryPolicy(this, other)
            )
            {
                return false;
            }

            return true;
        }

        /// <summary>Determines whether the specified object is equal to the current object.</summary>
        /// <returns>true if the specified object  is equal to the current object; otherwise, false.</returns>
        /// <param name="obj">The object to compare with the current object. </param>
        public override bool Equals(object obj)
        {
            // When obj is not an IMEServerPolicy, the cast yields null and the typed overload
            // returns false.
            return this.Equals(obj as IMEServerPolicy);
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>The hash code.</returns>
        public override int GetHashCode()
        {
            int hash = 0;

            // This combines the same two policy groups that Equals compares, so policies that
            // compare equal also get equal hash codes. Any member added to the equality check must
            // be added here as well. Starting from zero does not change the XOR result.
            hash = hash
                ^ ServerCommunicationConstants.GetHashCodeDeviceRegistrationPolicy(this)
                    ^ ServerCommunicationConstants.GetHashCodeNetworkRetryPolicy(this);


            return hash;
        }

        #endregion
       
        #region IValidatableObject methods
        /// <summary>Determines whether the specified object is valid.</summary>
        /// <returns>A collection that holds failed-validation information.</returns>
        /// <param name="validationContext">The validation context.</param>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            var retVal = new List<ValidationResult>();

            // Validate stuff from base classes
            retVal.AddRange(ServerCommunicationConstants.ValidateDeviceRegistrationPolicy(this));
            retVal.AddRange(ServerCommunicationConstants.ValidateNetworkRetryPolicy(this));

            // The returned list is never null. An empty list means both validators found no
            // problems.
            return retVal;
        }

        #endregion
    }
}
