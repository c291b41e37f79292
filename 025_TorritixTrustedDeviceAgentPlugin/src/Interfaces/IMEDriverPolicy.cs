using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.PolicyManager.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.MEDriver.Interfaces
{
    /// <inheritdoc cref="IPolicyObject" />
    /// <summary>
    /// Interface to ME Driver policy
    /// </summary>
    public interface IMEDriverPolicy : IPolicyObject
    {
        #region Methods

        /// <summary>
        /// Logs all the values of the policy for debugging purposes
        /// </summary>
        /// <param name="logHelper"></param>
        void LogPolicyValues(ILogHelper logHelper);

        #endregion Methods


    }
}
