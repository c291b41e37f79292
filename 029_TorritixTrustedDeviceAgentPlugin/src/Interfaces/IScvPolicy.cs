/*
 * Declares the SCV policy by combining the registration, server communication, network retry,
 * policy-object, equality and validation contracts, and adds startup delay and verification
 * interval settings.
 */
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.PolicyManager.Interfaces;
using System;
using System.ComponentModel.DataAnnotations;

namespace Torritix.TrustedDevice.Agent.Plugin.SecuredComponentVerification.Interfaces
{
    public interface IScvPolicy : IDeviceRegistrationPolicy, IServerCommunicationPolicy, INetworkRetryPolicy, IPolicyObject, IEquatable<IScvPolicy>, IValidatableObject
    {
        /// <summary>
        /// Both settings are whole minutes, and the interface sets no range on them.
        /// </summary>
        int DelayedStartupInMinutes { get; set; }
        int SecuredComponentVerificationIntervalInMinutes { get; set; }

        void LogPolicyValues(ILogHelper logHelper);
    }
}
