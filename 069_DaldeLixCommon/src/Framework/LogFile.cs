namespace DaldeLix.Common
{
    using System;
    using System.IO;
    using System.Text;

    /// <summary>
    /// A log file that Log instances write to. The file is named after the program (or the name given) and lies
    /// in the product's log folder under the common application data folder unless a folder is given.
    /// </summary>
    public sealed class LogFile : ILogWriter
    {
        /// <summary>
        /// How an existing file of the same name is treated when the log file is first opened.
        /// </summary>
        public enum RolloverScheme
        {
            /// <summary>Append to the existing file.</summary>
            None,
            /// <summary>Overwrite the existing file.</summary>
            OverwriteOldest,
            /// <summary>One file per day, named with the date.</summary>
            SingleDaily,
            /// <summary>Do not log when the file already exists.</summary>
            FailIfExists
        }

        private const int CleanupAgeInDays = 30;
        private readonly object syncObject = new object();
        private StreamWriter writer;
        private bool opened;

        public LogFile(string name, string productName, string logDirectory = null)
        {
            Name = Path.GetFileNameWithoutExtension(name ?? "DaldeLix");
            Directory = logDirectory ?? GetDefaultDirectory(productName);
            Verbosity = LogMsgType.Info;
            LogFilename = true;
            LogLineNumber = true;
            LogMethod = true;
        }

        public string Name { get; }

        public string Directory { get; }

        public RolloverScheme Scheme { get; set; }

        public LogMsgType Verbosity { get; set; }

        public bool LogFilename { get; set; }

        public bool LogLineNumber { get; set; }

        public bool LogMethod { get; set; }

        /// <summary>
        /// Full path of the file the entries are written to.
        /// </summary>
        public string FilePath =>
            Path.Combine(Directory, Scheme == RolloverScheme.SingleDaily ? $"{Name}_{DateTime.Now:yyyyMMdd}.log" : Name + ".log");

        /// <summary>
        /// Deletes the log files of the given name that were not written to for a month.
        /// </summary>
        public static void Cleanup(string name, string productName)
        {
            try
            {
                var directory = new DirectoryInfo(GetDefaultDirectory(productName));
                if (!directory.Exists)
                {
                    return;
                }

                foreach (var file in directory.GetFiles(Path.GetFileNameWithoutExtension(name) + "*.log"))
                {
                    if (file.LastWriteTime < DateTime.Now.AddDays(-CleanupAgeInDays))
                    {
                        file.Delete();
                    }
                }
            }
            catch (Exception)
            {
                // a failed cleanup never stops the program
            }
        }

        public void Write(LogEntry logEntry)
        {
            if (logEntry == null || (logEntry.MsgType & (LogMsgType)0xFF) > (Verbosity & (LogMsgType)0xFF))
            {
                return;
            }

            var line = new StringBuilder();
            line.AppendFormat("{0:yyyy-MM-dd HH:mm:ss.fff} {1,-7} [{2}] {3}", logEntry.TimeStamp, logEntry.MsgType, logEntry.SubSystemName, logEntry.Message);
            if (logEntry.Exception != null)
            {
                line.Append(" - ").Append(logEntry.Exception);
            }

            if (LogMethod && logEntry.MethodName != null)
            {
                line.Append(" (").Append(logEntry.MethodName);
                if (LogFilename && logEntry.Filename != null)
                {
                    line.Append(' ').Append(Path.GetFileName(logEntry.Filename));
                    if (LogLineNumber && logEntry.FileLineNumber > 0)
                    {
                        line.Append(':').Append(logEntry.FileLineNumber);
                    }
                }

                line.Append(')');
            }

            lock (syncObject)
            {
                Open();
                writer?.WriteLine(line.ToString());
            }
        }

        public void Dispose()
        {
            lock (syncObject)
            {
                writer?.Dispose();
                writer = null;
            }
        }

        private void Open()
        {
            if (opened)
            {
                return;
            }

            opened = true;
            try
            {
                System.IO.Directory.CreateDirectory(Directory);
                var mode = Scheme switch
                {
                    RolloverScheme.OverwriteOldest => FileMode.Create,
                    RolloverScheme.FailIfExists => FileMode.CreateNew,
                    _ => FileMode.Append
                };
                writer = new StreamWriter(new FileStream(FilePath, mode, FileAccess.Write, FileShare.ReadWrite)) { AutoFlush = true };
            }
            catch (Exception)
            {
                writer = null;
            }
        }

        private static string GetDefaultDirectory(string productName)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), productName ?? "DaldeLix", "Logs");
        }
    }
}
