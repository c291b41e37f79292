namespace DaldeLix.Common
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    /// <summary>
    /// Resolves plugins that are not loaded yet.
    /// </summary>
    internal interface IDynamicPluginResolver
    {
        /// <summary>
        /// Raised when a plugin library that is not loaded yet has been found.
        /// </summary>
        event EventHandler<DynamicPluginFoundEventArgs> MissingDynamicPluginFound;

        /// <summary>
        /// Resolves a specific plugin by its identifier.
        /// </summary>
        /// <param name="pluginId">The plugin identifier.</param>
        /// <returns>Type of the plugin.</returns>
        Task<Type> ResolvePluginAsync(Guid pluginId);

        /// <summary>
        /// Resolves the plugins that publish the given interface.
        /// </summary>
        /// <param name="interfaceType">Interface type to resolve implementations for.</param>
        /// <returns>A list of types which implement the interface.</returns>
        Task<List<Type>> ResolvePluginAsync(Type interfaceType);
    }
}
