/*
 * Declares a framework plug-in through which callers read typed or raw policy by group, check
 * availability and hear of updates.
 */
using DaldeLix.Common;
using System;

namespace Torritix.TrustedDevice.PolicyManager.Interfaces
{
    public interface ITrustedDevicePolicyProxy : IFrameworkPlugin
    {
        bool PolicyAvailable { get; }

        event GlobalPolicyUpdateEventHandler PolicyUpdate;

        T GetPolicy<T>(string policyGroup) where T : IPolicyObject;
        string GetPolicyRaw(string policyGroup, Type policyObjectType = null);
    }
}
