using System;

namespace DaldeLix.UX.WPF.Console.LaunchTypes
{
    /// <summary>
    /// Contains information about console plugins launch type when new instance of Console is requested.
    /// </summary>
    public class NewWindowLaunchType : PageNavigationLaunchType
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NewWindowLaunchType"/> class.
        /// </summary>
        /// <param name="pluginId">Plugin Id.</param>
        public NewWindowLaunchType(Guid pluginId)
            : base(pluginId)
        {
        }
    }
}
