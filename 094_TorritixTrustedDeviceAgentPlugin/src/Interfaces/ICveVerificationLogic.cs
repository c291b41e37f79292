using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.CveVerification.Interfaces
{
    /// <summary>
    /// Implemented by the core logic that the plugin creates or gets through the test constructor;
    /// InitializeCore must be called before PerformCveVerification.
    /// </summary>
    public interface ICveVerificationLogic
    {
        /// <summary>
        /// Initializes the underlying core logic for CVE Verification process
        /// </summary>
        void InitializeCore();
        /// <summary>
        /// Stops the underlying core logic for CVE Verification process
        /// </summary>
        void StopCore();
        /// <summary>
        /// Performs CVE verification process
        /// </summary>
        /// <returns>An object with CVE Verification result</returns>
        ICveVerificationResult PerformCveVerification();
        /// <summary>
        /// Updates the CVE Verification policy
        /// </summary>
        /// <param name="cveVerificationPolicy">New policy values for CVE Verification</param>
        void UpdatePolicy(ICveVerificationPolicy cveVerificationPolicy);
    }
}
