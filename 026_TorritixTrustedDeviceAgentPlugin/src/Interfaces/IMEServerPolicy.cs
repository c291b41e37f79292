namespace Torritix.TrustedDevice.Agent.Plugin.MEServer.Interfaces
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using Torritix.TrustedDevice.Common;
    using Torritix.TrustedDevice.Common.Interfaces;
    using Torritix.TrustedDevice.PolicyManager.Interfaces;

    /// <summary>
    /// IMEServerPolicy defines the abstraction for the ME server policy objects.
    /// </summary>
    public interface IMEServerPolicy : IDeviceRegistrationPolicy, IServerCommunicationPolicy, INetworkRetryPolicy, IPolicyObject, IEquatable<IMEServerPolicy>, IValidatableObject
    {
        /// <summary>
        /// Logs the policy values.
        /// </summary>
        /// <param name="logHelper">The log helper.</param>
        void LogPolicyValues(ILogHelper logHelper);
    }
}
