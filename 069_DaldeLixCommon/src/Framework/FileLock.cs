namespace DaldeLix.Common
{
    using System;
    using System.IO;
    using DaldeLix.Security.Interfaces;

    /// <summary>
    /// Holds a file open for reading and shared only for reading, so it cannot be written, replaced or deleted
    /// between its trust check and its use.
    /// </summary>
    public sealed class FileLock : IFileLock
    {
        private FileStream stream;

        public FileLock(string fileName, bool throwExceptions = false, ILog log = null)
        {
            FileName = fileName;
            try
            {
                stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
            }
            catch (Exception e)
            {
                log?.Error("could not lock {0} - {1}", fileName, e.Message);
                if (throwExceptions)
                {
                    throw;
                }
            }
        }

        public string FileName { get; }

        public bool IsLocked => stream != null;

        public void Dispose()
        {
            stream?.Dispose();
            stream = null;
        }
    }
}
