/*
 * Routes each level method to one Write, which sends the message to the DaldeLix log when one was
 * given and otherwise to Trace, prefixed with the level name.
 */
using System;
using System.Diagnostics;
using DaldeLix.Common;

namespace Torritix.TrustedDevice
{
    /// <summary>
    /// Writes the trusted-device log calls to a DaldeLix logger (the agent's log of the plug-in); without one,
    /// to System.Diagnostics.Trace.
    /// </summary>
    public class LogHelper : ILogHelper
    {
        private readonly ILog _log;

        /// <summary>
        /// Leaves _log null, so every call goes to Trace and Instance returns null.
        /// </summary>
        public LogHelper()
        {
        }

        public LogHelper(ILog log)
        {
            _log = log;
        }

        public ILog Instance => _log;

        public void LogTrace(string message) => Write(LogMsgType.Trace, message);

        public void LogDebug(string message) => Write(LogMsgType.Debug, message);

        public void LogVerbose(string message) => Write(LogMsgType.Verbose, message);

        public void LogInfo(string message) => Write(LogMsgType.Info, message);

        public void LogWarning(string message) => Write(LogMsgType.Warning, message);

        public void LogError(string message) => Write(LogMsgType.Error, message);

        /// <summary>
        /// Passes a null message, so the Trace line holds only "Error:" and the exception's text.
        /// </summary>
        public void LogException(Exception exception) => LogException(null, exception);

        public void LogException(string message, Exception exception)
        {
            if (_log != null)
            {
                // Exceptions are written at Error level only; no other level is offered for them.
                _log.Write(LogMsgType.Error, exception, message);
            }
            else
            {
                Trace.WriteLine($"Error: {message} {exception}");
            }
        }

        private void Write(LogMsgType type, string message)
        {
            if (_log != null)
            {
                _log.Write(type, message);
            }
            else
            {
                Trace.WriteLine($"{type}: {message}");
            }
        }
    }
}
