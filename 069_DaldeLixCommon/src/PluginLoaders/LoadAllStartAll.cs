/*
 * Loads plugins from the given sources, then starts them and returns the list that StartPlugins
 * produces. The synchronous overloads block on the async ones with no cancellation, and the
 * typed-source overloads cast each source to IPluginSource so that all overloads share one
 * internal path. That path turns on by-GUID resolution while loading. A finally block then
 * restores by-type resolution and enables the pump, so the switch is undone even when loading,
 * cancellation or starting throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DaldeLix.Common.Interfaces;
using DaldeLix.Common.PluginSource;

namespace DaldeLix.Common.PluginLoaders
{
	public sealed class LoadAllStartAll : PluginLoaderBase
	{
		public LoadAllStartAll(IPluginManagerConfig pluginManagerConfig, ILog log = null) : base(PluginManagerBase.ValidatePluginManagerConfig(pluginManagerConfig), log)
		{ }

		public override List<IFrameworkPlugin> SetupPluginsFromSources<T>(IEnumerable<IPluginSource> pluginSources)
		{
			return SetupPluginsFromSourcesAsync<T>(pluginSources, CancellationToken.None).GetAwaiter().GetResult();
		}

		public override List<IFrameworkPlugin> SetupPluginsFromSources<T>(IEnumerable<PluginSource<T>> pluginSources)
		{
			return SetupPluginsFromSourcesAsync<T>(pluginSources, CancellationToken.None).GetAwaiter().GetResult();
		}

		public override Task<List<IFrameworkPlugin>> SetupPluginsFromSourcesAsync<T>(IEnumerable<IPluginSource> pluginSources, CancellationToken cancellationToken)
		{
			// The null check sits outside the async method, so a null argument throws at the call
			// rather than inside the returned task.
			if (pluginSources == null) { throw new ArgumentNullException(nameof(pluginSources)); }
			return SetupPluginsFromSourcesInternalAsync<T>(pluginSources, cancellationToken);
		}

		public override Task<List<IFrameworkPlugin>> SetupPluginsFromSourcesAsync<T>(IEnumerable<PluginSource<T>> pluginSources, CancellationToken cancellationToken)
		{
			if (pluginSources == null) { throw new ArgumentNullException(nameof(pluginSources)); }
			return SetupPluginsFromSourcesInternalAsync<T>(pluginSources.Select(p => (IPluginSource)p), cancellationToken);
		}

		private async Task<List<IFrameworkPlugin>> SetupPluginsFromSourcesInternalAsync<T>(IEnumerable<IPluginSource> pluginSources, CancellationToken cancellationToken) where T : IFrameworkPlugin
		{
			try
			{
				EnableResolvePluginByGuid();

				var result = await LoadPluginsFromSourcesAsync<T>(pluginSources, cancellationToken).ConfigureAwait(false);

				// The token is checked after loading, so a cancellation requested during the load
				// skips starting the plugins that were just loaded.
				cancellationToken.ThrowIfCancellationRequested();

				return StartPlugins(result); // doing it synchronously to avoid async/pump/etc. issues with plugins
			}
			finally
			{
				EnableResolvePluginByType();
				EnablePump();
			}
		}
	}
}
