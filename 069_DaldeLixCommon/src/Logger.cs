using System;

namespace DaldeLix.Common
{
    /// <summary>
    /// Provides a wrapper around the logging system which will attach
    /// sub system information to all logs.
    /// </summary>
    public sealed class Logger : ILog
    {
        /// <summary>
        /// Every entry is routed through this shared system, and the constructor rejects null so
        /// later writes need no null check.
        /// </summary>
        private readonly ILoggingSystem _LoggingSystem;

        public Logger(ILoggingSystem loggingSystem, string subSystemName, Type owningType = null)
        {
            _LoggingSystem = loggingSystem ?? throw new ArgumentNullException(nameof(loggingSystem));

            // Whitespace-only names are rejected too, so every entry carries a visible subsystem
            // name.
            if (String.IsNullOrWhiteSpace(subSystemName))
            {
                throw new ArgumentNullException(nameof(subSystemName));
            }

            // This value is set only here, so every entry from this instance carries the same
            // subsystem.
            SubSystem = subSystemName;
        }

        public string SubSystem { get; private set; }

        /// <summary>
        /// This currently returns the full name unchanged, so callers get the same string as from
        /// SubSystem.
        /// </summary>
        public string SubSystemTruncated => SubSystem;

        #region ILog Implementation

        /// <summary>
        /// Sets/Gets the current log level verbosity.
        /// </summary>
        public LogMsgType Verbosity { get; set; }

        /// <summary>
        /// Returns the highest configured verbosity level.
        /// </summary>
        public LogMsgType HighestVerbosity => _LoggingSystem.HighestVerbosity;

        /// <summary>
        /// This does nothing, so calling it writes no entry.
        /// </summary>
        public void WriteLogHeader()
        {
            // This is "by design"
        }

        /// <summary>
        /// Writes a message of the specified type to the log file.
        /// </summary>
        /// <param name="msgType">The message type; Verbose, Info, etc.</param>
        /// <param name="msg">The message to write.</param>
        public void Write(LogMsgType msgType, string msg)
        {
            // A single string argument binds here rather than to the params overload, so braces in
            // the text are written literally and never passed to String.Format.
            WriteToLoggingSystem(msgType, msg);
        }

        /// <summary>
        /// Writes an exception with a message of the specified type to the log file.
        /// </summary>
        /// <param name="msgType">The message type; Verbose, Info, etc.</param>
        /// <param name="exception">The exception to write.</param>
        /// <param name="msg">The optional message to write.</param>
        public void Write(LogMsgType msgType, Exception exception, string msg)
        {
            WriteToLoggingSystem(msgType, msg, exception);
        }

        /// <summary>
        /// Writes a formatted message of the specified type to the log file.
        /// </summary>
        /// <param name="msgType">The message type; Verbose, Info, etc.</param>
        /// <param name="format">The message format.</param>
        /// <param name="args">A set of arguments to apply to the message format.</param>
        public void Write(LogMsgType msgType, string format, params object[] args)
        {
            // Every public method must call a WriteToLoggingSystem overload directly. The caller
            // lookup in RetrieveStackFrameInfo counts a fixed number of frames up from here.
            WriteToLoggingSystem(msgType, format, args);
        }

        /// <summary>
        /// Writes a DUMP message to the log file.
        /// </summary>
        /// <param name="msg">The message to write.</param>
        public void Dump(string msg)
        {
            WriteToLoggingSystem(LogMsgType.Dump, msg);
        }

        /// <summary>
        /// Writes an exception with a DUMP message to the log file.
        /// </summary>
        /// <param name="ex">The exception to write.</param>
        /// <param name="msg">The message to write.</param>
        public void Dump(Exception ex, string msg)
        {
            WriteToLoggingSystem(LogMsgType.Dump, msg, ex);
        }

        /// <summary>
        /// Writes a formatted DUMP message to the log file.
        /// </summary>
        /// <param name="format">The message format.</param>
        /// <param name="args">A set of arguments to apply to the message format.</param>
        public void Dump(string format, params object[] args)
        {
            WriteToLoggingSystem(LogMsgType.Dump, format, args);
        }

        /// <summary>
        /// Writes a VERBOSE message to the log file.
        /// </summary>
        /// <param name="msg">The message to write.</param>
        public void Verbose(string msg)
        {
            WriteToLoggingSystem(LogMsgType.Verbose, msg);
        }

        /// <summary>
        /// Writes an exception with a VERBOSE message to the log file.
        /// </summary>
        /// <param name="ex">The exception to write.</param>
        /// <param name="msg">The message to write.</param>
        public void Verbose(Exception ex, string msg = null)
        {
            WriteToLoggingSystem(LogMsgType.Verbose, msg, ex);
        }

        /// <summary>
        /// Writes a formatted VERBOSE message to the log file.
        /// </summary>
        /// <param name="format">The message format.</param>
        /// <param name="args">A set of arguments to apply to the message format.</param>
        public void Verbose(string format, params object[] args)
        {
            WriteToLoggingSystem(LogMsgType.Verbose, format, args);
        }

        /// <summary>
        /// Writes a INFO message to the log file.
        /// </summary>
        /// <param name="msg">The message to write.</param>
        public void Info(string msg)
        {
            WriteToLoggingSystem(LogMsgType.Info, msg);
        }

        /// <summary>
        /// Writes an exception with a INFO message to the log file.
        /// </summary>
        /// <param name="ex">The exception to write.</param>
        /// <param name="msg">The optional message to write.</param>
        public void Info(Exception ex, string msg = null)
        {
            WriteToLoggingSystem(LogMsgType.Info, msg, ex);
        }

        /// <summary>
        /// Writes a formatted INFO message to the log file.
        /// </summary>
        /// <param name="format">The message format.</param>
        /// <param name="args">A set of arguments to apply to the message format.</param>
        public void Info(string format, params object[] args)
        {
            WriteToLoggingSystem(LogMsgType.Info, format, args);
        }

        /// <summary>
        /// Writes a WARNING message to the log file.
        /// </summary>
        /// <param name="msg">The message to write.</param>
        public void Warning(string msg)
        {
            WriteToLoggingSystem(LogMsgType.Warning, msg);
        }

        /// <summary>
        /// Writes an exception with a WARNING message to the log file.
        /// </summary>
        /// <param name="ex">The exception to write.</param>
        /// <param name="msg">The optional message to write.</param>
        public void Warning(Exception ex, string msg = null)
        {
            WriteToLoggingSystem(LogMsgType.Warning, msg, ex);
        }

        /// <summary>
        /// Writes a formatted WARNING message to the log file.
        /// </summary>
        /// <param name="format">The message format.</param>
        /// <param name="args">A set of arguments to apply to the message format.</param>
        public void Warning(string format, params object[] args)
        {
            WriteToLoggingSystem(LogMsgType.Warning, format, args);
        }

        /// <summary>
        /// Writes an ERROR message to the log file.
        /// </summary>
        /// <param name="msg">The message to write.</param>
        public bool Error(string msg)
        {
            // The entry is handed off before the return, so the message is routed even when the
            // caller ignores the result.
            WriteToLoggingSystem(LogMsgType.Error, msg);

            // This always returns false, so a caller can log and report failure in one statement,
            // such as "return log.Error(...)".
            return false;
        }

        /// <summary>
        /// Writes an exception with an ERROR message to the log file.
        /// </summary>
        /// <param name="ex">The exception to write.</param>
        /// <param name="msg">The optional message to write.</param>
        public void Error(Exception ex, string msg = null)
        {
            WriteToLoggingSystem(LogMsgType.Error, msg, ex);
        }

        /// <summary>
        /// Writes a formatted ERROR message to the log file.
        /// This method always returns false so that a function may optional write an error to the
        /// log and return this value to indicate failure, all in one call if desired.
        /// </summary>
        /// <param name="format">The message format.</param>
        /// <param name="args">A set of arguments to apply to the message format.</param>
        public bool Error(string format, params object[] args)
        {
            WriteToLoggingSystem(LogMsgType.Error, format, args);

            return false;
        }

        /// <summary>
        /// Writes a FATAL message to the log file.
        /// </summary>
        /// <param name="msg">The message to write.</param>
        public void Fatal(string msg)
        {
            WriteToLoggingSystem(LogMsgType.Fatal, msg);
        }

        /// <summary>
        /// Writes an exception with a FATAL message to the log file.
        /// </summary>
        /// <param name="ex">The exception to write.</param>
        /// <param name="msg">The optional message to write.</param>
        public void Fatal(Exception ex, string msg = null)
        {
            WriteToLoggingSystem(LogMsgType.Fatal, msg, ex);
        }

        /// <summary>
        /// Writes a formatted FATAL message to the log file.
        /// </summary>
        /// <param name="format">The message format.</param>
        /// <param name="args">A set of arguments to apply to the message format.</param>
        public void Fatal(string format, params object[] args)
        {
            WriteToLoggingSystem(LogMsgType.Fatal, format, args);
        }

        /// <summary>
        /// Writes a TRACE message to the log file.
        /// </summary>
        /// <param name="msg">The message to write.</param>
        public void Trace(string msg)
        {
            WriteToLoggingSystem(LogMsgType.Trace, msg);
        }

        /// <summary>
        /// Writes an exception with a TRACE message to the log file.
        /// </summary>
        /// <param name="ex">The exception to write.</param>
        /// <param name="msg">The optional message to write.</param>
        public void Trace(Exception ex, string msg = null)
        {
            WriteToLoggingSystem(LogMsgType.Trace, msg, ex);
        }

        /// <summary>
        /// Writes a formatted TRACE message to the log file.
        /// </summary>
        /// <param name="format">The message format.</param>
        /// <param name="args">A set of arguments to apply to the message format.</param>
        public void Trace(string format, params object[] args)
        {
            WriteToLoggingSystem(LogMsgType.Trace, format, args);
        }

        /// <summary>
        /// Writes a DEBUG message to the log file.
        /// </summary>
        /// <param name="msg">The message to write.</param>
        public void Debug(string msg)
        {
            WriteToLoggingSystem(LogMsgType.Debug, msg);
        }

        /// <summary>
        /// Writes an exception with a DEBUG message to the log file.
        /// </summary>
        /// <param name="ex">The exception to write.</param>
        /// <param name="msg">The optional message to write.</param>
        public void Debug(Exception ex, string msg = null)
        {
            WriteToLoggingSystem(LogMsgType.Debug, msg, ex);
        }

        /// <summary>
        /// Writes a formatted DEBUG message to the log file.
        /// </summary>
        /// <param name="format">The message format.</param>
        /// <param name="args">A set of arguments to apply to the message format.</param>
        public void Debug(string format, params object[] args)
        {
            WriteToLoggingSystem(LogMsgType.Debug, format, args);
        }

        #endregion ILog Implementation

        #region Private Methods

        /// <summary>
        /// The call depth here is fixed. This method is called directly by a public method, which
        /// in turn is called by the user's code. RetrieveStackFrameInfo depends on that depth.
        /// </summary>
        private void WriteToLoggingSystem(LogMsgType msgType, string msg, Exception ex = null)
        {
            // The time is taken before the stack walk, so the stamp is not delayed by it. It is
            // local time, not UTC.
            DateTime time = System.DateTime.Now;

            // This is called straight from this method so that the depth assumed in
            // RetrieveStackFrameInfo holds.
            RetrieveStackFrameInfo(out String filename, out Int32? fileLineNumber, out String method);

            LogEntry entry = new LogEntry
            {
                MsgType = msgType,
                TimeStamp = time,
                SubSystemName = SubSystem,
                Message = msg,
                Exception = ex, 
                Filename = filename,
                FileLineNumber = fileLineNumber,
                MethodName = method
            };

            // Filtering by level is left to the logging system. This method builds and forwards an
            // entry whatever its type or the Verbosity setting.
            _LoggingSystem.WriteToLog(entry);
        }

        /// <summary>
        /// This takes the same path as the plain-message overload, so the call depth seen by
        /// RetrieveStackFrameInfo is identical for both.
        /// </summary>
        private void WriteToLoggingSystem(LogMsgType msgType, string format, params object[] args)
        {
            DateTime time = System.DateTime.Now;

            RetrieveStackFrameInfo(out String filename, out Int32? fileLineNumber, out String method);            
            // If formatting fails, the entry is still written, with an empty message rather than
            // the raw format string.
            string msg = String.Empty;

            try
            {
                // A null format, or a placeholder index past the end of args (for example "{1}"
                // with one argument), throws here and leaves msg empty.
                msg = String.Format(format, args);
            }
            catch (Exception)
            {
                // While this shouldn't generally happen, it isn't fatal. Just swallow it.
            }	  

            // The formatted path has no exception parameter, so these entries never carry one.
            LogEntry entry = new LogEntry
            {
                MsgType = msgType,
                TimeStamp = time,
                SubSystemName = SubSystem,
                Message = msg,
                Filename = filename,
                FileLineNumber = fileLineNumber,
                MethodName = method
            };

            _LoggingSystem.WriteToLog(entry);
        }

        /// <summary>
        /// All three outputs stay null when the frame cannot be read, so entries are written with
        /// no location rather than failing.
        /// </summary>
        private void RetrieveStackFrameInfo(
            out String filename,
            out Int32? fileLineNumber,
            out String method)
        {
            System.Diagnostics.StackFrame stackFrame = null;
            filename = null;
            fileLineNumber = null;
            method = null;

            try
            {
                // A skip count of 3 passes over this method, WriteToLoggingSystem and the public
                // ILog method, and lands on the user's calling frame. Adding or removing a layer
                // of calls between them shifts the reported location. Inlining by the JIT can also
                // shift it.
                stackFrame = new System.Diagnostics.StackFrame(3, true);

                if (stackFrame != null)
                {
                    filename = stackFrame.GetFileName();
                    // When no symbol information is available, this returns 0 rather than null, so
                    // a 0 line number means it was unknown.
                    fileLineNumber = stackFrame.GetFileLineNumber();
                    // If GetMethod returns null, the catch below swallows the failure, but the
                    // filename and line already read are kept.
                    method = stackFrame.GetMethod().Name;
                }
            }
            catch (Exception)
            {
                // Ignore. If we can't collect this info we'll drop it.
            }
        }
        #endregion Private Methods
    }
}
