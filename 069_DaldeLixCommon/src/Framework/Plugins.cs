namespace DaldeLix.Common
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Marker of every plug-in the framework loads (agent, user process and console plug-ins).
    /// </summary>
    public interface IFrameworkPlugin
    {
    }

    /// <summary>
    /// Identity of a plug-in class: the framework only creates classes that carry this attribute (or one derived
    /// from it, such as PluginAttribute).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class PluginInfo : Attribute
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string Version { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// A plug-in is created only when its attribute is valid: it must name a Guid id.
        /// </summary>
        public virtual bool IsValid()
        {
            return Guid.TryParse(Id, out _) && !string.IsNullOrEmpty(Name);
        }
    }

    /// <summary>
    /// How a plug-in DLL must be signed to be loaded.
    /// </summary>
    public enum PluginValidationSchema
    {
        /// <summary>No signature check: for development and tests only.</summary>
        AllowInvalid,
        /// <summary>The signer's certificate hash must be trusted (in the configured list or a trusted-publisher store).</summary>
        HashAndTrustedCert,
        /// <summary>Signed with one of the configured certificates.</summary>
        TorritixLoadedPlugin,
        /// <summary>Every signature of the file must come from a configured certificate.</summary>
        RequireUniqueAndValidCertificates
    }

    /// <summary>
    /// How a plug-in is looked up by type.
    /// </summary>
    public enum PluginResolution
    {
        /// <summary>The first plug-in that implements the type.</summary>
        ByInterface,
        /// <summary>Same as ByInterface.</summary>
        ByRequiredType,
        /// <summary>Only a plug-in whose class is the type itself.</summary>
        ExactMatch,
        /// <summary>Same as ByInterface.</summary>
        FindFirst,
        /// <summary>A plug-in installed through the registry is preferred over one found in the folder.</summary>
        PreferInstalled,
        /// <summary>Same as ByInterface; null when none is loaded.</summary>
        ReturnNullWhenNotFound
    }

    /// <summary>
    /// Life-cycle state a plug-in reports to its host.
    /// </summary>
    public enum LifecycleManagementState
    {
        Unknown,
        Starting,
        Started,
        Stopping,
        Stopped
    }

    /// <summary>
    /// The plug-ins that were loaded, started or stopped by one call of the plug-in manager.
    /// </summary>
    public abstract class PluginsChangedEventArgs : EventArgs
    {
        protected PluginsChangedEventArgs(List<IFrameworkPlugin> changedPlugins)
        {
            ChangedPlugins = changedPlugins ?? new List<IFrameworkPlugin>();
        }

        public List<IFrameworkPlugin> ChangedPlugins { get; }
    }

    public class PluginsLoadedEventArgs : PluginsChangedEventArgs
    {
        public PluginsLoadedEventArgs(List<IFrameworkPlugin> changedPlugins) : base(changedPlugins) { }
    }

    public class PluginsStartedEventArgs : PluginsChangedEventArgs
    {
        public PluginsStartedEventArgs(List<IFrameworkPlugin> changedPlugins) : base(changedPlugins) { }
    }

    public class PluginsStoppedEventArgs : PluginsChangedEventArgs
    {
        public PluginsStoppedEventArgs(List<IFrameworkPlugin> changedPlugins) : base(changedPlugins) { }
    }

    /// <summary>
    /// A dynamic plug-in resolver found the plug-in type that was asked for.
    /// </summary>
    public class DynamicPluginFoundEventArgs : EventArgs
    {
        public DynamicPluginFoundEventArgs(Type pluginType)
        {
            PluginType = pluginType;
        }

        public Type PluginType { get; }
    }

    /// <summary>
    /// Operating system the agent runs on (OsHelper.GetOpSysType).
    /// </summary>
    public enum OpSysType
    {
        Unsupported,
        XP,
        Vista,
        Windows7,
        Windows8,
        Windows8_1,
        Windows10
    }
}
