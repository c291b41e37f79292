using System;

namespace DaldeLix.UX.WPF.Console.LaunchTypes
{
    /// <summary>
    /// Contains information about Console plugins launch type when new instance of Console is requested.
    /// </summary>
    public class ExistingWindowLaunchType : PageNavigationLaunchType
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExistingWindowLaunchType"/> class.
        /// </summary>
        /// <param name="pluginId">Plugin Id.</param>
        public ExistingWindowLaunchType(Guid pluginId)
            : base(pluginId)
        {
        }
    }
}
