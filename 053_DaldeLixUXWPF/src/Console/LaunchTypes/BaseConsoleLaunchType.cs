using System;
using Microsoft;

namespace DaldeLix.UX.WPF.Console.LaunchTypes
{
    /// <summary>
    /// Base class for Console's launch mechanism.
    /// </summary>
    public abstract class BaseConsoleLaunchType
    {
        /// <summary>
        /// Gets the plugin id.
        /// </summary>
        public Guid PluginId { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseConsoleLaunchType"/> class.
        /// </summary>
        /// <param name="pluginId">Plugin Id.</param>
        protected BaseConsoleLaunchType(Guid pluginId)
        {
            // An empty GUID is rejected, so every launch type names a real plugin id.
            Requires.NotEmpty(pluginId, nameof(pluginId));

            this.PluginId = pluginId;
        }
    }
}
