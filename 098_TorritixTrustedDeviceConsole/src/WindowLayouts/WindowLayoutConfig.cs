using System;

namespace Torritix.TrustedDevice.Console.WindowLayouts
{
    /// <summary>
    /// Contains configuration settings for window layouts in the TrustedDevice Console library.
    /// </summary>
    /// <remarks>This static class provides default values for minimum and preferred window dimensions,
    /// which can be used to ensure consistent window sizing across the application. The property values are constants
    /// and cannot be modified at runtime.</remarks>
    public static class WindowLayoutConfig
    {
        /// <summary>
        /// 330 is both the window minimum and the floor applied to restored sizes.
        /// </summary>
        public const double MinDefaultWindowWidth = 330;
        public const double MinDefaultWindowHeight = 330;
        /// <summary>
        /// These defaults are not read by ResponsiveWindowLayout.
        /// </summary>
        public const double DefaultWindowWidth = 1220;
        public const double DefaultWindowHeight = 720;
    }
}
