using Torritix.TrustedDevice.Common.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.MEVerification.Interfaces
{
    /// <summary>
    /// Core logic behind the plugin; InitializeCore is expected before PerformMEVerification, and
    /// StopCore ends it. UpdatePolicy swaps the policy that later verifications follow.
    /// </summary>
    public interface IMEVerificationLogic
    {
        /// <summary>
        /// Initialize the core logic
        /// </summary>
        void InitializeCore();

        /// <summary>
        /// Stop the core logic
        /// </summary>
        void StopCore();

        /// <summary>
        /// Perform ME verification.
        /// </summary>
        /// <returns>Returns the MEVerificationResult</returns>
        IMEVerificationResult PerformMEVerification();

        /// <summary>
        /// Update the MEVerification plugin to perform the new policies.
        /// </summary>
        /// <param name="meVerificationPolicy">Updated reference to the MEVerificationPolicy</param>
        void UpdatePolicy(IMEVerificationPolicy meVerificationPolicy);
    }
}
