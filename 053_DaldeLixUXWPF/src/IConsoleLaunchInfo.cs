namespace DaldeLix.UX.WPF
{
    using System;

    using Console.LaunchTypes;

    /// <summary>
    /// Provides read-only access to Console Launch Information
    /// </summary>
    public interface IConsoleLaunchInfo
    {
        /// <summary>
        /// Event that fires when the launch type has changed
        /// </summary>
        event EventHandler ConsoleLaunchTypeChanged;

        /// <summary>
        /// Gets the info that was used to launch the UX Console
        /// </summary>
        BaseConsoleLaunchType ConsoleLaunchType { get; }
    }
}
