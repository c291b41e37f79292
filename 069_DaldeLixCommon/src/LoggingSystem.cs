using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading.Tasks;

namespace DaldeLix.Common
{
    /// <summary>
    /// Core logging system.
    /// The consumer provides a set of ILogWriter implementations during construction, and
    /// further writers may be added later. Each log entry written to the system is routed
    /// to all registered writers.
    /// </summary>
    public sealed class LoggingSystem : ILoggingSystem, IDisposable
    {
        // These immutable lists are only mutated while the _writersLock is held.
        private ImmutableList<IManifestWriter> _manifestWriters;
        /// <summary>
        /// These lists are replaced, never changed in place, so a list read under the lock stays
        /// consistent for the whole iteration.
        /// </summary>
        private ImmutableList<ILogWriter> _logWriters;

        private readonly Object _writersLock = new Object();
        private bool _disposedValue;

        /// <summary>
        /// Passing a null sequence throws from ToImmutableList. An empty sequence is allowed, and
        /// writers can be added later.
        /// </summary>
        public LoggingSystem(IEnumerable<ILogWriter> logWriters)
        {
            _logWriters = logWriters.ToImmutableList();
        }

        [Obsolete("Manifest file is being discarded")]
        public LoggingSystem(IEnumerable<ILogWriter> logWriters, IEnumerable<IManifestWriter> manifestWriters)
        {
            _manifestWriters = manifestWriters.ToImmutableList();
            _logWriters = logWriters.ToImmutableList();
        }

        /// <summary>
        /// Returns the most verbose log level from the provided writers.
        /// </summary>
        public LogMsgType HighestVerbosity
        {
            get
            {
                // This is the largest enum value among the writers, which assumes that higher
                // values mean more verbose levels.
                return _logWriters.Select(w => w.Verbosity).DefaultIfEmpty().Max();
            }
        }

        [Obsolete("Manifest file is being discarded")]
        public void AddManifestWriter(IManifestWriter manifestWriter) { }

        public void AddLogWriter(ILogWriter logWriter)
        {
            // A null writer is ignored silently rather than rejected, so it never reaches the list
            // that WriteToLog iterates.
            if (logWriter == null)
            {
                return;
            }

            lock (_writersLock)
            {
                // This check is made inside the lock, so a writer cannot be added after Dispose
                // has emptied the list.
                if (_disposedValue)
                {
                    throw new ObjectDisposedException("LoggingSystem");
                }

                _logWriters = _logWriters.Add(logWriter);
            }
        }

        [Obsolete("Manifest file is being discarded")]
        public void WriteToManifest(ManifestEntry manifestEntry) { }

        public void WriteToLog(LogEntry logEntry)
        {
            // The lock is held for the whole fan-out, so entries reach the writers one at a time.
            // Each writer sees one entry at a time, but the writers themselves run concurrently.
            lock (_writersLock)
            {
                // Debug entries are always dropped here, whatever the writers' verbosity.
                if (logEntry.MsgType == LogMsgType.Debug)
                {
                    return;
                }

                // This returns only after every writer has finished or thrown, so a slow writer
                // delays the calling thread. The order across writers is not defined.
                Parallel.ForEach(_logWriters, (writer) => {
                    try
                    {
                        writer.Write(logEntry);
                    }
                    catch (Exception)
                    {
                        // it is a logger.  All eggs in one basket - log writers shouldn't throw and no good
                        // way to communicate error from this level of logging infrastructure.  We could
                        // throw an exception and bring the calling process down, but that seems
                        // neither preferable, safer nor more secure.
                    }
                });
            }
        }

        private void Dispose(bool disposing)
        {
            if (!_disposedValue)
            {
                if (disposing)
                {
                    lock(_writersLock)
                    {
                        // The writers are disposed under the lock, so no WriteToLog call can be
                        // using one of them at the same time.
                        _logWriters.ForEach((writer) => {  writer.Dispose(); });
                        // After disposal, WriteToLog finds no writers and writes nothing, while
                        // AddLogWriter throws.
                        _logWriters = ImmutableList<ILogWriter>.Empty;
                    }
                }

                // The flag is set even on the non-disposing path, so a later Dispose call does
                // nothing.
                _disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
