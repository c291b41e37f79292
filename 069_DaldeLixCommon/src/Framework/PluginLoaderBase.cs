/*
 * Loads, starts and stops plug-ins on top of the registry kept by PluginManagerBase, using the
 * procedures of an IPluginManagerConfig. Derived loaders implement the SetupPluginsFromSources
 * overloads and can call LoadPluginsFromSourcesAsync, which runs the base LoadPlugins on a worker
 * thread with the configuration's CreatePlugin and abort procedures. StartPlugins and StopPlugins
 * use a whole-list procedure from the configuration when one is set. Otherwise they call the
 * per-plug-in procedure one by one through RunEach. Either way they then raise the matching event
 * with only the plug-ins that succeeded.
 */
namespace DaldeLix.Common
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using DaldeLix.Common.Annotations;
    using DaldeLix.Common.Interfaces;
    using DaldeLix.Common.PluginSource;

    /// <summary>
    /// Base of the plug-in loaders (LoadAllStartAll, LoadOnly): loads plug-ins through the configuration's
    /// CreatePlugin procedure and starts and stops them through its Start/Stop procedures.
    /// </summary>
    public abstract class PluginLoaderBase : PluginManagerBase, IPluginLoader, IDynamicPluginResolverPump
    {
        /// <summary>
        /// The configuration must not be null, because its certificate and schema settings are read
        /// in the base-constructor call before the body runs. Its CreatePluginProc is not checked
        /// here; ValidatePluginManagerConfig does that.
        /// </summary>
        protected PluginLoaderBase(IPluginManagerConfig pluginManagerConfig, ILog log)
            : base(pluginManagerConfig.AdditionalTrustedCertificateHashes, pluginManagerConfig.ValidationSchema, pluginManagerConfig.CertificateStores, log)
        {
            PluginManagerConfig = pluginManagerConfig;
        }

        public IPluginManagerConfig PluginManagerConfig { get; }

        public bool IsPumpEnabled { get; private set; }

        public bool IsResolvePluginByGuidEnabled { get; private set; }

        public bool IsResolvePluginByTypeEnabled { get; private set; }

        public abstract List<IFrameworkPlugin> SetupPluginsFromSources<T>(IEnumerable<IPluginSource> pluginSources) where T : IFrameworkPlugin;

        public abstract List<IFrameworkPlugin> SetupPluginsFromSources<T>(IEnumerable<PluginSource<T>> pluginSources) where T : IFrameworkPlugin;

        public abstract Task<List<IFrameworkPlugin>> SetupPluginsFromSourcesAsync<T>(IEnumerable<IPluginSource> pluginSources, CancellationToken cancellationToken) where T : IFrameworkPlugin;

        public abstract Task<List<IFrameworkPlugin>> SetupPluginsFromSourcesAsync<T>(IEnumerable<PluginSource<T>> pluginSources, CancellationToken cancellationToken) where T : IFrameworkPlugin;

        public void EnablePump() => IsPumpEnabled = true;

        public void DisablePump() => IsPumpEnabled = false;

        /// <summary>
        /// Turning resolution by Guid on turns resolution by type off, so at most one of the two is
        /// on at a time; disabling either one never enables the other.
        /// </summary>
        public void EnableResolvePluginByGuid()
        {
            IsResolvePluginByGuidEnabled = true;
            IsResolvePluginByTypeEnabled = false;
        }

        public void DisableResolvePluginByGuid() => IsResolvePluginByGuidEnabled = false;

        public void EnableResolvePluginByType()
        {
            IsResolvePluginByTypeEnabled = true;
            IsResolvePluginByGuidEnabled = false;
        }

        public void DisableResolvePluginByType() => IsResolvePluginByTypeEnabled = false;

        /// <summary>
        /// Starts the plug-ins in order, except those marked ManualStart; returns the ones that started.
        /// </summary>
        public List<IFrameworkPlugin> StartPlugins(List<IFrameworkPlugin> plugins)
        {
            // Only a PluginAttribute can carry ManualStart, so plug-ins with a plain PluginInfo or
            // no attribute at all stay in the list to start.
            var toStart = plugins.Where(p => !(GetPluginInfo(p) is PluginAttribute attribute && attribute.ManualStart)).ToList();
            List<IFrameworkPlugin> started;
            if (PluginManagerConfig.StartPluginsProc != null)
            {
                started = PluginManagerConfig.StartPluginsProc(toStart);
            }
            else
            {
                // With no StartPluginProc each plug-in counts as started, because the null
                // invocation falls back to true.
                started = RunEach(toStart, p => PluginManagerConfig.StartPluginProc?.Invoke(p) ?? true, "starting");
            }

            OnPluginsStarted(started);
            return started;
        }

        /// <summary>
        /// Stops the plug-ins in the reverse of their start order; returns the ones that stopped.
        /// </summary>
        public override List<IFrameworkPlugin> StopPlugins(List<IFrameworkPlugin> plugins)
        {
            // Enumerable.Reverse yields a reversed copy and leaves the caller's list in start
            // order, whereas List.Reverse would reverse it in place. Example: started [A, B, C] is
            // stopped as C, B, A.
            var toStop = Enumerable.Reverse(plugins).ToList();
            var stopped = PluginManagerConfig.StopPluginsProc != null
                ? PluginManagerConfig.StopPluginsProc(toStop)
                : RunEach(toStop, p => PluginManagerConfig.StopPluginProc?.Invoke(p) ?? true, "stopping");
            OnPluginsStopped(stopped);
            return stopped;
        }

        /// <summary>
        /// Only empties the registry; no stop procedure runs here.
        /// </summary>
        public void Dispose()
        {
            RemoveAllPlugins();
        }

        protected Task<List<IFrameworkPlugin>> LoadPluginsFromSourcesAsync<T>(IEnumerable<IPluginSource> pluginSources, CancellationToken cancellationToken) where T : IFrameworkPlugin
        {
            // A token cancelled before the task starts cancels it without running; once running,
            // LoadPlugins checks the same token before each file.
            return Task.Run(() => LoadPlugins(typeof(T), pluginSources, PluginManagerConfig.CreatePluginProc, PluginManagerConfig.AbortCallbackProc, cancellationToken), cancellationToken);
        }

        /// <summary>
        /// A plug-in is kept only when proc returns true. An exception is logged, and the loop goes
        /// on unless AbortCallbackProc returns true, in which case the remaining plug-ins are not
        /// tried. Example: for [A, B, C], where B throws and the callback says abort, the result is
        /// [A].
        /// </summary>
        private List<IFrameworkPlugin> RunEach(List<IFrameworkPlugin> plugins, Func<IFrameworkPlugin, bool> proc, string action)
        {
            var done = new List<IFrameworkPlugin>();
            foreach (var plugin in plugins)
            {
                try
                {
                    if (proc(plugin))
                    {
                        done.Add(plugin);
                    }
                }
                catch (Exception e)
                {
                    Log?.Error("{0} plug-in \"{1}\" failed - {2}", action, GetPluginInfo(plugin)?.Name, e.Message);
                    if (PluginManagerConfig.AbortCallbackProc?.Invoke() == true)
                    {
                        break;
                    }
                }
            }

            return done;
        }
    }
}
