/*
 * Declares a delegate that builds a PluginLoaderBase from a plugin manager config and an optional
 * log.
 */
using DaldeLix.Common.Interfaces;

namespace DaldeLix.Common.Factories {
    public delegate PluginLoaderBase CreatePluginManagerBase(IPluginManagerConfig pluginManagerConfig, ILog log = null);
}
