/*
 * Extends IPluginManager with disposable setup of plugins from sources, taking either untyped
 * IPluginSource or typed PluginSource<T> collections, with each overload returning a list of
 * IFrameworkPlugin.
 */
using DaldeLix.Common.PluginSource;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace DaldeLix.Common.Interfaces {
    public interface IPluginLoader : IPluginManager, IDisposable {
        List<IFrameworkPlugin> SetupPluginsFromSources<T>(IEnumerable<IPluginSource> pluginSources) where T : IFrameworkPlugin;
        List<IFrameworkPlugin> SetupPluginsFromSources<T>(IEnumerable<PluginSource<T>> pluginSources) where T : IFrameworkPlugin;
        /// <summary>
        /// The async overloads mirror the synchronous ones and add a CancellationToken.
        /// </summary>
        Task<List<IFrameworkPlugin>> SetupPluginsFromSourcesAsync<T>(IEnumerable<IPluginSource> pluginSources, CancellationToken cancellationToken) where T : IFrameworkPlugin;
        Task<List<IFrameworkPlugin>> SetupPluginsFromSourcesAsync<T>(IEnumerable<PluginSource<T>> pluginSources, CancellationToken cancellationToken) where T : IFrameworkPlugin;
    }
}
