using DaldeLix.Common;

namespace DaldeLix
{
    /// <summary>
    /// Indactes that plugin manager is present for a plugin
    /// </summary>
    public interface IPluginManagerExposer
    {
        /// <summary>
        /// Plugin manager for given plugin
        /// </summary>
        IPluginManager PluginManager { get; }
    }
}
