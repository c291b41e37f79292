namespace DaldeLix.UX.WPF
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Security.AccessControl;
    using System.Text;
    using DaldeLix.Common;

    /// <summary>
    /// Writes the console's log entries to a file: "name.log" in the log folder, or "name_yyyyMMdd.log" with the
    /// daily scheme. The verbosity is the registry value "LogLevel" (a LogMsgType) under the product key, else
    /// the given one; the FileInfo and FuncCalls flags add the source file and method to each line.
    /// </summary>
    public sealed class LogFileWriter : ILogWriter
    {
        private const string LogLevelValueName = "LogLevel";
        private readonly object fileLock = new object();
        private readonly IFilesystem filesystem;
        private readonly string logDirectory;
        private readonly string logName;
        private readonly FileSecurity fileSecurity;
        private readonly RolloverScheme scheme;
        private readonly LogMsgType flags;
        private bool disposed;

        public LogFileWriter(
            IApplicationSettings applicationSettings,
            IRegistryWrapper registry,
            LogMsgType msgType,
            string regKeyPath,
            IFilesystem filesystem,
            string logDirectory,
            string logName,
            FileSecurity fileSecurity,
            RolloverScheme scheme)
        {
            this.filesystem = filesystem ?? throw new ArgumentNullException(nameof(filesystem));
            this.logDirectory = logDirectory;
            this.logName = logName;
            this.fileSecurity = fileSecurity;
            this.scheme = scheme;
            flags = msgType & (LogMsgType.FileInfo | LogMsgType.FuncCalls);
            var level = (LogMsgType)(registry?.GetRegKeyInt(regKeyPath, LogLevelValueName, (int)LogMsgType.Info) ?? (int)LogMsgType.Info);
            Verbosity = level & ~(LogMsgType.FileInfo | LogMsgType.FuncCalls);
        }

        /// <summary>
        /// How the log file is renewed.
        /// </summary>
        public enum RolloverScheme
        {
            /// <summary>One file, appended to.</summary>
            None,
            /// <summary>One file per day.</summary>
            SingleDaily
        }

        public LogMsgType Verbosity { get; }

        public bool LogFilename => (flags & LogMsgType.FileInfo) != 0;

        public bool LogLineNumber => (flags & LogMsgType.FileInfo) != 0;

        public bool LogMethod => (flags & LogMsgType.FuncCalls) != 0;

        /// <summary>
        /// The file the next entry goes to.
        /// </summary>
        public string LogFilePath => Path.Combine(logDirectory,
            scheme == RolloverScheme.SingleDaily ? $"{logName}_{DateTime.Now.ToString("yyyyMMdd", CultureInfo.InvariantCulture)}.log" : logName + ".log");

        public void Write(LogEntry logEntry)
        {
            if (disposed || logEntry == null || logEntry.MsgType > Verbosity)
            {
                return;
            }

            var line = new StringBuilder()
                .Append(logEntry.TimeStamp.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture))
                .Append(" [").Append(logEntry.MsgType).Append("] ")
                .Append(logEntry.SubSystemName).Append(": ");
            if (LogFilename && !string.IsNullOrEmpty(logEntry.Filename))
            {
                line.Append(Path.GetFileName(logEntry.Filename)).Append('(').Append(logEntry.FileLineNumber).Append(") ");
            }

            if (LogMethod && !string.IsNullOrEmpty(logEntry.MethodName))
            {
                line.Append(logEntry.MethodName).Append(": ");
            }

            line.Append(logEntry.Message);
            if (logEntry.Exception != null)
            {
                line.AppendLine().Append(logEntry.Exception);
            }

            lock (fileLock)
            {
                var path = LogFilePath;
                if (!filesystem.FileExists(path))
                {
                    filesystem.FileCreate(path, fileSecurity);
                }

                filesystem.FileWrite(path, true, line.AppendLine().ToString());
            }
        }

        public void Dispose()
        {
            disposed = true;
        }
    }

    /// <summary>
    /// The access rules of the console's log files: the user who runs it may change them, others may read them.
    /// Null where the platform keeps no Windows access rules.
    /// </summary>
    internal static class LogFileSecurityBuilder
    {
        public static FileSecurity Build()
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                return null;
            }

            var security = new FileSecurity();
            security.AddAccessRule(new FileSystemAccessRule(System.Security.Principal.WindowsIdentity.GetCurrent().User, FileSystemRights.Modify, AccessControlType.Allow));
            security.AddAccessRule(new FileSystemAccessRule(new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.AuthenticatedUserSid, null), FileSystemRights.Read, AccessControlType.Allow));
            return security;
        }
    }

    /// <summary>
    /// The access rules of the product's log folder: every user may create his own log folder in it, the
    /// administrators and the system have full control. Null where the platform keeps no Windows access rules.
    /// </summary>
    internal static class LogFolderSecurityBuilder
    {
        public static DirectorySecurity Build()
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                return null;
            }

            var security = new DirectorySecurity();
            var inherit = InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit;
            security.AddAccessRule(new FileSystemAccessRule(new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.BuiltinAdministratorsSid, null), FileSystemRights.FullControl, inherit, PropagationFlags.None, AccessControlType.Allow));
            security.AddAccessRule(new FileSystemAccessRule(new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.LocalSystemSid, null), FileSystemRights.FullControl, inherit, PropagationFlags.None, AccessControlType.Allow));
            security.AddAccessRule(new FileSystemAccessRule(new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.AuthenticatedUserSid, null), FileSystemRights.CreateDirectories | FileSystemRights.ReadAndExecute, AccessControlType.Allow));
            return security;
        }
    }

    /// <summary>
    /// The log folders of a console: the product's folder below the log root (Company[.UserMode]\[Suite\]Product\Logs),
    /// and the folder of the user who runs it inside.
    /// </summary>
    internal static class ConsoleAppHelper
    {
        public static string ConstructRootLogFolder(string logRootFolder, string productName, string companyName, string suiteName)
        {
            return string.IsNullOrWhiteSpace(suiteName)
                ? Path.Combine(logRootFolder, companyName, productName, "Logs")
                : Path.Combine(logRootFolder, companyName, suiteName, productName, "Logs");
        }

        public static string ConstructUserLogFolder(string productLogFolder)
        {
            return Path.Combine(productLogFolder, Environment.UserName);
        }
    }

    /// <summary>
    /// Reports what cannot go to the console's own log: to the Windows application event log, elsewhere to the
    /// trace listeners.
    /// </summary>
    internal static class EventLogHelper
    {
        private const string Source = "Application";

        public static void WriteEventLog(string message, System.Diagnostics.EventLogEntryType type = System.Diagnostics.EventLogEntryType.Error)
        {
            try
            {
                if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                {
                    System.Diagnostics.EventLog.WriteEntry(Source, message, type);
                    return;
                }
            }
            catch (Exception)
            {
            }

            System.Diagnostics.Trace.WriteLine(message, type.ToString());
        }
    }
}
