using System;

namespace DaldeLix.UX.WPF.Console.LaunchTypes
{
    /// <summary>
    /// Contains information about Console plugins launch type when new instance of Console is requested.
    /// </summary>
    public class HomePageConsoleLaunchType : BaseConsoleLaunchType
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HomePageConsoleLaunchType"/> class.
        /// </summary>
        /// <param name="pluginId">Plugin Id.</param>
        public HomePageConsoleLaunchType(Guid pluginId)
            : base(pluginId)
        {
        }
    }
}
