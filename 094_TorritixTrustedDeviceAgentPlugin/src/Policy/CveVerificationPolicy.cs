using System;
using System.Xml.Serialization;
using VerificationPolicy = Torritix.TrustedDevice.Common.DataObjects.VerificationPolicy;
using Torritix.TrustedDevice.Agent.Plugin.CveVerification.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.CveVerification.Policy
{
    /// <summary>
    /// Policy type for the CVE Verification Plugin.
    /// </summary>
    [Serializable]
    [XmlRoot(PolicyName)]
    public class CveVerificationPolicy : VerificationPolicy, ICveVerificationPolicy
    {
        /// <summary>
        /// Name of the Policy type for the CVE Verification Plugin.
        /// </summary>
        public const string PolicyName = "CveVerificationPolicy";
    }
}
