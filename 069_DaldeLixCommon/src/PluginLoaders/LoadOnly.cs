/*
 * Loads plugins from the given sources and returns them without starting any. The synchronous
 * overloads block on the async ones with no cancellation, and the typed-source overloads cast each
 * source to IPluginSource before sharing one internal path. That path turns on by-GUID resolution
 * for the load. In a finally block it restores by-type resolution and enables the pump, whether
 * loading succeeds, fails or is cancelled.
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
	public sealed class LoadOnly : PluginLoaderBase
	{
		public LoadOnly(IPluginManagerConfig pluginManagerConfig, ILog log = null) : base(PluginManagerBase.ValidatePluginManagerConfig(pluginManagerConfig), log)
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
			// and not in the returned task.
			if (pluginSources == null) { throw new ArgumentNullException(nameof(pluginSources)); }
			return SetupPluginsFromSourcesInternalAsync<T>(pluginSources, cancellationToken);
		}

		public override Task<List<IFrameworkPlugin>> SetupPluginsFromSourcesAsync<T>(IEnumerable<PluginSource<T>> pluginSources, CancellationToken cancellationToken)
		{
			if (pluginSources == null) { throw new ArgumentNullException(nameof(pluginSources)); }
			// Select is lazy, so each cast runs only as the loader enumerates the sources.
			return SetupPluginsFromSourcesInternalAsync<T>(pluginSources.Select(p => (IPluginSource)p), cancellationToken);
		}

		private async Task<List<IFrameworkPlugin>> SetupPluginsFromSourcesInternalAsync<T>(IEnumerable<IPluginSource> pluginSources, CancellationToken cancellationToken) where T : IFrameworkPlugin
		{
			try
			{
				EnableResolvePluginByGuid();

				// Cancellation is checked only before loading; afterwards only
				// LoadPluginsFromSourcesAsync receives the token.
				cancellationToken.ThrowIfCancellationRequested();

				return await LoadPluginsFromSourcesAsync<T>(pluginSources, cancellationToken).ConfigureAwait(false);
			}
			finally
			{
				EnableResolvePluginByType();
				EnablePump();
			}
		}
	}
}
