/*
 * Plugin lifecycle configuration. It holds settable delegates for creating, starting, stopping and
 * aborting plugins, each paired with a method of matching name. The list methods take and return
 * plugin lists, and the single-plugin methods return a bool.
 */
namespace DaldeLix.UX.WPF
{
    using System;
    using System.Collections.Generic;
    using DaldeLix.Common;
    using DaldeLix.Common.Interfaces;

    public interface IFormPluginManagerConfig
    {
        StartPlugins? StartPluginsProc { get; set; }

        StartPlugin? StartPluginProc { get; set; }

        StopPlugin? StopPluginProc { get; set; }

        StopPlugins? StopPluginsProc { get; set; }

        CreatePlugin? CreatePluginProc { get; set; }

        /// <summary>
        /// Unlike the other delegate properties, IocCreatePluginProc has only a getter, so callers
        /// cannot replace it through this interface.
        /// </summary>
        CreatePlugin? IocCreatePluginProc { get; }

        AbortCallback? AbortCallbackProc { get; set; }

        IFrameworkPlugin CreatePlugin(Type type);

        List<IFrameworkPlugin> StartPlugins(List<IFrameworkPlugin> plugins);

        bool StartPlugin(IFrameworkPlugin plugin);

        List<IFrameworkPlugin> StopPlugins(List<IFrameworkPlugin> plugins);

        bool StopPlugin(IFrameworkPlugin plugin);

        bool AbortCallback();
    }
}
