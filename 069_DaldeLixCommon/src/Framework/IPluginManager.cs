/*
 * Declares the plug-in registry of a process: events raised when plug-ins are loaded, started and
 * stopped, lookups by GUID, id or interface type, per-plug-in information, the signature and trust
 * check of assembly files, and stopping or removing plug-ins.
 */
namespace DaldeLix.Common
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The loaded plug-ins of a process: lookup, information, and the trust check of plug-in files.
    /// </summary>
    public interface IPluginManager
    {
        event EventHandler<PluginsLoadedEventArgs> PluginsLoaded;

        event EventHandler<PluginsStartedEventArgs> PluginsStarted;

        event EventHandler<PluginsStoppedEventArgs> PluginsStopped;

        int Count { get; }

        IFrameworkPlugin FindPluginByGuid(Guid guid);

        IFrameworkPlugin FindPluginById(string id);

        IFrameworkPlugin FindPluginByType(Type interfaceType);

        IFrameworkPlugin FindPluginByType(Type interfaceType, PluginResolution resolution);

        /// <summary>
        /// The generic lookup takes its resolution as an optional argument that defaults to
        /// ByInterface; the Type overloads have forms with and without one.
        /// </summary>
        T FindPluginByType<T>(PluginResolution resolution = PluginResolution.ByInterface);

        List<IFrameworkPlugin> FindPluginsByType(Type interfaceType);

        List<IFrameworkPlugin> FindPluginsByType(Type interfaceType, PluginResolution resolution);

        PluginInfo GetPluginInfo(IFrameworkPlugin plugin);

        bool IsAssemblySignedAndTrusted(string assemblyPath, bool throwExceptions);

        List<IFrameworkPlugin> StopPlugins(List<IFrameworkPlugin> plugins);

        bool RemovePlugin(IFrameworkPlugin plugin);

        void RemoveAllPlugins();
    }
}
