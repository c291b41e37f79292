/*
 * Keeps the secure logs of one event log tree, where each log is a folder under
 * EventFolderHeirarchy holding a metadata file and its log files, all reached through
 * ControlledFile with the chosen accessor. The constructor picks that accessor. It uses a
 * configured IRegistryAccessor if one is given; otherwise it initializes the process-wide
 * SecureStorageRegistryAccessor from the agent's secure storage plug-in or the agent itself, and
 * Accessor stays null. Create and Open check for the metadata file, build a SecureLog and keep it
 * in a case-insensitive table by name. Delete and Dispose dispose the kept logs, and Delete then
 * removes the folder's files and the metadata.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DaldeLix.Interfaces;
using Torritix.TrustedDevice.Common.Constants;
using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.SecureEventLog.StaticPolicy;
using DaldeLix.Plugin.SecureStorage.Interfaces;
using Torritix.TrustedDevice.Sel.Common.Utils;
using Torritix.TrustedDevice.Sel.Interfaces;
using Torritix.TrustedDevice.SelCrypt;
using Torritix.TrustedDevice.SelCrypt.Interfaces;

namespace Torritix.TrustedDevice.SecureEventLog
{
    /// <summary>
    /// The event set of the secure event log plug-in: one folder of the event log tree per log (its metadata
    /// file and log files), kept through the driver interface. The files live where the driver emulation of
    /// 101 keeps them: in the agent's secure data storage plug-in (or the accessor given as "RegistryAccessor"
    /// in the configuration).
    /// </summary>
    public class LogManager : ILogManager
    {
        public const string DefaultMetadataFileName = "dtdsel_89sw9yyg.mdut";
        public const string RegistryAccessorConfigName = "RegistryAccessor";

        /// <summary>
        /// Keyed case-insensitively, so "Audit" and "audit" share one entry; every access locks the
        /// dictionary itself.
        /// </summary>
        private readonly Dictionary<string, SecureLog> _logs = new Dictionary<string, SecureLog>(StringComparer.OrdinalIgnoreCase);
        private readonly IWindowsEventLogger _windowsEventLogger;
        private bool _disposed;

        public LogManager(IAgent agent, IWindowsEventLogger windowsEventLogger, ILogHelper logHelper, SecureEventLogPolicy policy,
            string metadataFile, string eventLogFolder, string secureStoragePath, Dictionary<string, object> configData)
        {
            _windowsEventLogger = windowsEventLogger;
            LogHelper = logHelper;
            Policy = policy ?? new SecureEventLogPolicy();
            ConfigData = configData ?? new Dictionary<string, object>();
            // A null or empty name falls back to the default, so the metadata path never ends in
            // an empty segment.
            MetadataFileName = string.IsNullOrEmpty(metadataFile) ? DefaultMetadataFileName : metadataFile;
            EventFolderHeirarchy = string.IsNullOrEmpty(eventLogFolder) ? SecureLogConfig.EventLogFolder : eventLogFolder;
            // A configured value that is not an IRegistryAccessor yields null, the same as no
            // entry, and the secure storage path below is taken.
            Accessor = ConfigData.TryGetValue(RegistryAccessorConfigName, out var accessor) ? accessor as IRegistryAccessor : null;
            if (Accessor == null)
            {
                // The files go to this agent's secure storage plug-in (the accessor is shared by the process).
                if (agent?.FindPluginByType(typeof(ISecureDataStorageAsync)) is ISecureDataStorageAsync storagePlugin)
                {
                    SecureStorageRegistryAccessor.InitializeAccessor(storagePlugin, logHelper);
                }
                else
                {
                    SecureStorageRegistryAccessor.InitializeAccessor(agent, logHelper);
                }
            }

            // Optional: without a path SecureStorage stays null, which Dispose allows for.
            if (!string.IsNullOrEmpty(secureStoragePath))
            {
                var storage = new SecureStorage(agent, logHelper?.Instance);
                var dataStorage = new XmlDataStorage();
                storage.Initialize(new Dictionary<string, dynamic>
                {
                    { storage.StorageParameterName, dataStorage },
                    { storage.StorageOpenString, secureStoragePath }
                });
                SecureStorage = storage;
            }
        }

        /// <summary>
        /// Where the log files are kept (null: the secure data storage plug-in).
        /// </summary>
        internal IRegistryAccessor Accessor { get; }

        public Dictionary<string, object> ConfigData { get; }

        public string MetadataFileName { get; }

        public string EventFolderHeirarchy { get; }

        public ISecureStorage SecureStorage { get; }

        public ILogHelper LogHelper { get; }

        public ISecureEventLogPolicy Policy { get; }

        public bool IsSecured => true;

        /// <summary>
        /// The public signing key of the last log created or opened.
        /// </summary>
        public byte[] PublicKey { get; private set; }

        public bool LogExists(string logName)
        {
            // A log counts as existing exactly when its metadata file does; log files in the
            // folder without metadata do not make it exist.
            return ControlledFile.FileExists(MetadataPath(logName), Accessor);
        }

        public void Delete(string logName)
        {
            // The kept log is disposed first, so its log files and metadata are closed before they
            // are deleted.
            lock (_logs)
            {
                if (_logs.TryGetValue(logName, out var log))
                {
                    log.Dispose();
                    _logs.Remove(logName);
                }
            }

            var folder = Path.Combine(EventFolderHeirarchy, logName);
            // ToList takes the whole listing before any delete, so entries are not enumerated
            // while they are being removed.
            foreach (var file in ControlledFile.EnumerateSubKeyNames(folder, Accessor).ToList())
            {
                ControlledFile.FileDelete(Path.Combine(folder, file), Accessor);
            }

            // The metadata goes last: if a file delete above throws, the metadata remains and
            // LogExists still reports the log.
            ControlledFile.FileDelete(MetadataPath(logName), Accessor);
        }

        public ISecureLog Create(string logName, Dictionary<string, object> properties)
        {
            // Create refuses an existing log and Open a missing one, so Create never picks up old
            // metadata.
            if (LogExists(logName))
            {
                throw new SecureEventLogQueueExistsException(logName);
            }

            var log = new SecureLog();
            log.Create(this, logName, properties);
            return Keep(logName, log);
        }

        public ISecureLog Open(string logName, Dictionary<string, object> properties)
        {
            if (!LogExists(logName))
            {
                throw new SecureEventLogQueueNotFoundException(logName);
            }

            var log = new SecureLog();
            log.Open(this, logName, properties);
            return Keep(logName, log);
        }

        private SecureLog Keep(string logName, SecureLog log)
        {
            lock (_logs)
            {
                // A later Create or Open of the same name takes over this slot.
                _logs[logName] = log;
            }

            // Set outside the lock; it reflects whichever log passed through Keep last, whatever
            // its name.
            PublicKey = log.PublicKey;
            LogHelper?.LogInfo($"Secure log '{logName}' ready in {EventFolderHeirarchy}");
            return log;
        }

        private string MetadataPath(string logName) => Path.Combine(EventFolderHeirarchy, logName, MetadataFileName);

        public void Dispose()
        {
            if (_disposed)
            {
                return;
            }

            // Set before the work, so a second call returns at once.
            _disposed = true;
            lock (_logs)
            {
                foreach (var log in _logs.Values)
                {
                    log.Dispose();
                }

                _logs.Clear();
            }

            SecureStorage?.Dispose();
        }
    }
}
