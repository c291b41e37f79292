using System.Collections.Generic;
using System.ServiceModel;

namespace DaldeLix.Common.Services
{
    /// <summary>
    /// Settings bag for BindingFactory. Size defaults are 65536 bytes each. The fallback-on-error
    /// flag defaults to true, so a failed binding creation quietly yields a NetNamedPipeBinding
    /// unless a caller turns it off. PipeSecurity defaults to Transport mode, and each instance
    /// gets its own security object.
    /// </summary>
    public sealed class BindingFactoryConfiguration
    {
        /// <summary>
        /// The desired type of binding. If not one of the existing ones, NetNamedPipeBinding will be returned
        /// </summary>
        public BindingTypeRequested DesiredBindingType { get; set; }

        /// <summary>
        /// NamedPipeBinding settings. This setting will be automatically applied if applicable for the desired binding type
        /// </summary>
        public int BufferSize { get; set; } = 65536;

        /// <summary>
        /// NamedPipeBinding settings. This setting will be automatically applied if applicable for the desired binding type
        /// </summary>
        public int BufferPoolSize { get; set; } = 65536;

        /// <summary>
        /// NamedPipeBinding settings. This setting will be automatically applied if applicable for the desired binding type
        /// </summary>
        public int ReceivedMsgSize { get; set; } = 65536;

        /// <summary>
        /// If true, the BindingFactory will return NetNamedPipeBinding if an error occurs while creating the desired binding
        /// </summary>
        public bool OnErrorAllowFallbackToDefault { get; set; } = true;

        /// <summary>
        /// NamedPipeBinding settings. This setting will be automatically applied if applicable for the desired binding type
        /// Default behavior for this property is to apply NetNamedPipeSecurityMode.Transport
        /// </summary>
        /// (taken from a new binding: Mono's NetNamedPipeSecurity has no public constructor).
        public NetNamedPipeSecurity PipeSecurity { get; set; } = new NetNamedPipeBinding(NetNamedPipeSecurityMode.Transport).Security;

        /// <summary>
        /// ValidatedNamedPipeBinding settings. This setting will be automatically applied if applicable for the desired binding type
        /// </summary>
        public IEnumerable<string> BindingHashCollection { get; set; } = AgentConfigWindows.DefaultBindingHashCollection;
    }
}
