namespace DaldeLix.UX.WPF
{
    using DaldeLix.Common;
    using Console.LaunchTypes;

    /// <summary>
    /// Internal interface to allow imputing and reading launch info by internal types.
    /// </summary>
    internal interface IConsoleLaunchInfoInternal : IConsoleLaunchInfo
    {
        /// <summary>
        /// Imputes information about how the UX Console was launched.
        /// </summary>
        /// <param name="baseConsoleLaunchType">The base console launch type.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="baseConsoleLaunchType"/> is <see langword="null"/>.</exception>
        void UpdateConsoleLaunchType(BaseConsoleLaunchType baseConsoleLaunchType, ILog log);
    }
}
