using System;

namespace DaldeLix.UX.WPF.Console.LaunchTypes
{
    /// <summary>
    /// Contains information about page navigation console plugins launch type.
    /// </summary>
    public class PageNavigationLaunchType : BaseConsoleLaunchType
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PageNavigationLaunchType"/> class.
        /// </summary>
        /// <param name="pluginId">Plugin Id.</param>
        public PageNavigationLaunchType(Guid pluginId)
            : base(pluginId)
        {
        }
    }
}
