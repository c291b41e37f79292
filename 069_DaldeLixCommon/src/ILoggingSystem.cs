namespace DaldeLix.Common
{
    using System;

    /// <summary>
    /// The writers added here receive every entry. It is disposable, so the owner disposes it after
    /// logging ends.
    /// </summary>
    public interface ILoggingSystem : IDisposable
    {
        /// <summary>
        /// Returns the 'highest' active verbosity setting of the logging subsystem.
        /// Messages written with verbosities higher than this available will never be written.
        /// </summary>
        LogMsgType HighestVerbosity { get;}

        /// <summary>
        /// Adds manifest writer(s) to the underlying logging system.
        /// </summary>
        /// <param name="manifestWriter">The manifest writer to add.</param>
        [Obsolete("This will be discarded in future releases")]
        void AddManifestWriter(IManifestWriter manifestWriter);

        /// <summary>
        /// Adds log writer(s) to the underlying settings system.
        /// </summary>
        /// <param name="logWriter">The log writer to add.</param>
        void AddLogWriter(ILogWriter logWriter);

        /// <summary>
        /// Write an entry to the manifest file.
        /// </summary>
        /// <param name="manifestEntry">A manifest entry to be written to the writer(s).</param>
        [Obsolete("This will be discarded in future releases")]
        void WriteToManifest(ManifestEntry manifestEntry);

        /// <summary>
        /// Write an entry to the log file.
        /// </summary>
        /// <param name="logEntry">A log entry to be written to the writer(s).</param>
        void WriteToLog(LogEntry logEntry);
    }
}
