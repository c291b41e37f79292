using DaldeLix.Interfaces;
using System;

namespace Torritix.TrustedDevice.PolicyManager.Interfaces
{
    /// <summary>
    /// Base supplies the main policy; Override supplies settings applied over it; LocalFile supplies policy
    /// assembled on this machine (the static policy of the plug-ins).
    /// </summary>
    public enum PolicyProviderType
    {
        Base,
        Override,
        LocalFile,
    }

    public class GlobalPolicyUpdateEventArgs : EventArgs
    {

    }

    public delegate void GlobalPolicyUpdateEventHandler(object sender, GlobalPolicyUpdateEventArgs e);

    public interface IPolicyProvider : IDisposable
    {
        event GlobalPolicyUpdateEventHandler PolicyUpdate;
        bool PolicyAvailable { get; }

        PolicyProviderType ProviderType { get; }
        void Initialize(IAgent agent);

        /// <summary>
        /// The default object is returned according to each provider's implementation; with no
        /// argument it is default(T), null for reference types.
        /// </summary>
        T GetPolicy<T>(string policyGroup, T defaultObject = default(T)) where T : IPolicyObject;
        string GetPolicyRaw(string policyGroup, Type policyObjectType = null, string defaultPolicy = null);

        void Close();
    }
}
