namespace DaldeLix.Common
{
    using System;
    using Microsoft;

    /// <summary>
    /// IDisposableObservable adds IsDisposed, so callers can check it before reading settings.
    /// </summary>
    public interface IApplicationSettings : IDisposableObservable
    {
        /// <summary>
        /// Deserializes a file into settings.
        /// </summary>
        /// <typeparam name="T">Class to serialize the file into.</typeparam>
        /// <returns>Returns a representation of the settings file.</returns>
        T GetSettings<T>() where T : class, new();

        /// <summary>
        /// Raised when the settings have changed.
        /// </summary>
        event EventHandler SettingsChanged;
    }
}
