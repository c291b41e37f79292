/*
 * Maps a PluginLoaderType to a new loader built from the given configuration and optional log,
 * creating a fresh instance on every call; only two loader types are supported.
 */
using System;
using DaldeLix.Common.Interfaces;
using DaldeLix.Common.PluginLoaders;

namespace DaldeLix.Common.Factories
{
    /// <summary>
    /// Creates the plug-in loader a configuration names (AgentPluginLoaderType, UserProcessPluginLoaderType...).
    /// </summary>
    public static class PluginManagerLoaderFactory
    {
        public static PluginLoaderBase Create(PluginLoaderType loaderType, IPluginManagerConfig pluginManagerConfig, ILog log = null)
        {
            switch (loaderType)
            {
                case PluginLoaderType.LoadAllStartAll:
                    return new LoadAllStartAll(pluginManagerConfig, log);
                case PluginLoaderType.LoadOnly:
                    return new LoadOnly(pluginManagerConfig, log);
                // Any other value, including an undefined number cast to the enum, throws
                // NotSupportedException naming it.
                default:
                    throw new NotSupportedException($"plug-in loader {loaderType} is not available");
            }
        }
    }
}
