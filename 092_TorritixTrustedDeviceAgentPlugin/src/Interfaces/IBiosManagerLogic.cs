using Torritix.TrustedDevice.Agent.Plugin.BIOS.Policy;

namespace Torritix.TrustedDevice.Agent.Plugin.BIOS.Interfaces
{
    /// <summary>
    /// BIOS agent plugin interface
    /// </summary>
    public interface IBiosManagerLogic
    {
        /// <summary>
        /// Will kickoff the initialization of all the threads and initial processing
        /// </summary>
        void InitializeCore();

        /// <summary>
        /// Stops the core processing.
        /// </summary>
        void StopCore();

        /// <summary>
        /// Updates the policy that has been passed over the pipe and resets
        /// agent
        /// </summary>
        void UpdatePolicy(BiosManagerPolicy newPolicy);
    }
}
