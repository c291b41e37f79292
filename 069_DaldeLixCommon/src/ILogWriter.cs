namespace DaldeLix.Common
{
    using System;

    /// <summary>
    /// One of the requisite interfaces to create a logging system,  LogWriter provides a interface that 
    /// provides the ability to writing a log entry of type LogEntry in a particular format.
    /// </summary>
    public interface ILogWriter : IDisposable
    {
        /// <summary>
        /// Gets the filter level of the trace listener
        /// </summary>
        LogMsgType Verbosity { get; }

        /// <summary>
        /// Gets flag indicating if the log filename is enabled.
        /// </summary>
        bool LogFilename { get; }

        /// <summary>
        /// Gets flag indicating if the Log line number is enabled.
        /// </summary>
        bool LogLineNumber { get; }

        /// <summary>
        /// Gets flag indicating if the Log Method is enabled.
        /// </summary>
        bool LogMethod { get; }

        /// <summary>
        /// Write to log file.
        /// </summary>
        /// <param name="logEntry">The log entry.</param>
        void Write(LogEntry logEntry);
    }
}
