/*
 * A configuration contract for a plugin manager. It supplies delegate hooks to create, start, stop
 * and abort plugins. It also carries settable options for validation, certificate trust, dynamic
 * resolvers and plugin isolation.
 */
using System.Collections.Generic;

namespace DaldeLix.Common.Interfaces {

    public interface IPluginManagerConfig {
        /// <summary>
        /// The hook properties are get-only, while the options from ValidationSchema down are
        /// settable.
        /// </summary>
        StartPlugins StartPluginsProc { get; }
        StartPlugin StartPluginProc { get; }
        StopPlugin StopPluginProc { get; }
        StopPlugins StopPluginsProc { get; }
        CreatePlugin CreatePluginProc { get; }
        AbortCallback AbortCallbackProc { get; }
        PluginValidationSchema ValidationSchema { get; set; }
        IEnumerable<byte[]> AdditionalTrustedCertificateHashes { get; set; }
        string[] CertificateStores { get; set; }
        bool EnableDynamicPluginResolvers { get; set; }
        bool AllowPluginIsolation { get; set; }
        IEnumerable<string> PluginIsolationExclusions { get; set; }
    }

    /// <summary>
    /// The batch delegates take and return plugin lists, and the single-plugin delegates return a
    /// bool.
    /// </summary>
    public delegate List<IFrameworkPlugin> StartPlugins(List<IFrameworkPlugin> plugins);
    public delegate bool StartPlugin(IFrameworkPlugin plugin);
    public delegate bool StopPlugin(IFrameworkPlugin plugin);
    public delegate List<IFrameworkPlugin> StopPlugins(List<IFrameworkPlugin> plugins);
    /// <summary>
    /// Builds a plugin instance from a System.Type.
    /// </summary>
    public delegate IFrameworkPlugin CreatePlugin(System.Type t);
    public delegate bool AbortCallback();
}
