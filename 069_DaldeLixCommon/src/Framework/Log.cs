/*
 * Log checks each message against its own Verbosity and turns the ones that pass into LogEntry
 * objects written to a shared LogFile, which applies its own verbosity check as well. The
 * constructor starts from the file's verbosity, may replace it with a registry value and raises
 * the file's verbosity to match when needed. All level methods go through the three Write
 * overloads into WriteEntry, and neither formatting nor registry failures escape to the caller.
 */
namespace DaldeLix.Common
{
    using System;
    using Microsoft.Win32;

    /// <summary>
    /// The logger of the first logging system: writes the entries of one subsystem into a LogFile.
    /// With a registry path, the verbosity is read from the DWORD "Verbosity" under HKLM\{path}\Logging.
    /// </summary>
    public class Log : ILog
    {
        /// <summary>
        /// May be null; WriteEntry then drops every entry, so a Log without a file writes nothing.
        /// </summary>
        private readonly LogFile logFile;

        public Log(string id, LogFile logFile) : this(id, logFile, null)
        {
        }

        public Log(string id, LogFile logFile, string regPath)
        {
            // A null id becomes empty, so the subsystem name in entries is never null.
            SubSystem = id ?? string.Empty;
            this.logFile = logFile;
            // Without a file the level defaults to Info.
            Verbosity = logFile?.Verbosity ?? LogMsgType.Info;

            if (!string.IsNullOrEmpty(regPath))
            {
                try
                {
                    using (var key = Registry.LocalMachine.OpenSubKey(regPath + @"\Logging"))
                    {
                        // Only a DWORD value comes back as an int; a missing key, a missing value
                        // or a value of another type leaves the level taken from the file.
                        if (key?.GetValue("Verbosity") is int verbosity)
                        {
                            Verbosity = (LogMsgType)verbosity;
                            // The file's level is only ever raised, so the file does not drop
                            // entries this Log now passes, while other Logs sharing the file keep
                            // their own levels. Example: file at Info (4) and registry value 7
                            // make both this Log and the file Debug; registry value 3 makes this
                            // Log Warning and leaves the file at Info.
                            if (logFile != null && logFile.Verbosity < Verbosity)
                            {
                                logFile.Verbosity = Verbosity;
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // no readable registry setting: keep the file's verbosity
                }
            }
        }

        public string SubSystem { get; }

        /// <summary>
        /// This and HighestVerbosity return the SubSystem and Verbosity values unchanged.
        /// </summary>
        public string SubSystemTruncated => SubSystem;

        public LogMsgType Verbosity { get; set; }

        public LogMsgType HighestVerbosity => Verbosity;

        public void WriteLogHeader()
        {
            Write(LogMsgType.Info, "---- {0} log started, process {1} ----", SubSystem, System.Diagnostics.Process.GetCurrentProcess().Id);
        }

        public void Write(LogMsgType msgType, string msg) => WriteEntry(msgType, msg, null);

        /// <summary>
        /// The message falls back to the exception's Message; with both null the entry has no text.
        /// </summary>
        public void Write(LogMsgType msgType, Exception exception, string msg = null) => WriteEntry(msgType, msg ?? exception?.Message, exception);

        public void Write(LogMsgType msgType, string format, params object[] args) => WriteEntry(msgType, Format(format, args), null);

        public void Dump(string msg) => Write(LogMsgType.Dump, msg);
        public void Dump(Exception ex, string msg = null) => Write(LogMsgType.Dump, ex, msg);
        public void Dump(string format, params object[] args) => Write(LogMsgType.Dump, format, args);
        public void Verbose(string msg) => Write(LogMsgType.Verbose, msg);
        public void Verbose(Exception ex, string msg = null) => Write(LogMsgType.Verbose, ex, msg);
        public void Verbose(string format, params object[] args) => Write(LogMsgType.Verbose, format, args);
        public void Info(string msg) => Write(LogMsgType.Info, msg);
        public void Info(Exception ex, string msg = null) => Write(LogMsgType.Info, ex, msg);
        public void Info(string format, params object[] args) => Write(LogMsgType.Info, format, args);
        public void Warning(string msg) => Write(LogMsgType.Warning, msg);
        public void Warning(Exception ex, string msg = null) => Write(LogMsgType.Warning, ex, msg);
        public void Warning(string format, params object[] args) => Write(LogMsgType.Warning, format, args);

        /// <summary>
        /// Always returns false, so a bool method can log and report failure in a single return
        /// statement.
        /// </summary>
        public bool Error(string msg)
        {
            Write(LogMsgType.Error, msg);
            return false;
        }

        public void Error(Exception ex, string msg = null) => Write(LogMsgType.Error, ex, msg);

        public bool Error(string format, params object[] args)
        {
            Write(LogMsgType.Error, format, args);
            return false;
        }

        public void Fatal(string msg) => Write(LogMsgType.Fatal, msg);
        public void Fatal(Exception ex, string msg = null) => Write(LogMsgType.Fatal, ex, msg);
        public void Fatal(string format, params object[] args) => Write(LogMsgType.Fatal, format, args);
        public void Trace(string msg) => Write(LogMsgType.Trace, msg);
        public void Trace(Exception ex, string msg = null) => Write(LogMsgType.Trace, ex, msg);
        public void Trace(string format, params object[] args) => Write(LogMsgType.Trace, format, args);
        public void Debug(string msg) => Write(LogMsgType.Debug, msg);
        public void Debug(Exception ex, string msg = null) => Write(LogMsgType.Debug, ex, msg);
        public void Debug(string format, params object[] args) => Write(LogMsgType.Debug, format, args);

        /// <summary>
        /// Without arguments the text is returned untouched, so braces in a plain message survive;
        /// a malformed format yields the raw format instead of an exception, e.g. "a {0" with one
        /// argument gives "a {0".
        /// </summary>
        private static string Format(string format, object[] args)
        {
            try
            {
                return args == null || args.Length == 0 ? format : string.Format(format, args);
            }
            catch (FormatException)
            {
                return format;
            }
        }

        private void WriteEntry(LogMsgType msgType, string msg, Exception exception)
        {
            // Higher numbers are more verbose, so a Log at Info (4) drops Verbose, Trace, Debug
            // and Dump, and a Log at None (0) drops every level from Fatal up.
            if (logFile == null || msgType > Verbosity)
            {
                return;
            }

            // Entries carry local time and no method, file or line data, so LogFile never appends
            // its method suffix to them.
            logFile.Write(new LogEntry
            {
                MsgType = msgType,
                TimeStamp = DateTime.Now,
                SubSystemName = SubSystem,
                Message = msg,
                Exception = exception
            });
        }
    }
}
