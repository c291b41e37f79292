// Stand-in for advapi32's RegNotifyChangeKeyValue under Mono. Mono keeps HKEY_LOCAL_MACHINE in folders below
// $MONO_REGISTRY_PATH (default /etc/mono/registry)/LocalMachine, one folder per key, lower case, with the key's
// values in values.xml; HKEY_CURRENT_USER below ~/.mono/registry/CurrentUser. A notification watches the key's
// folder (and, with watchSubtree, the folders below it) and signals the event once at the first change, as the
// asynchronous native call does; the caller registers again for the next change. Mono writes a changed key to
// its file a few seconds after the change.
using System;
using System.IO;
using System.Threading;

namespace RegistryWatcher
{
    public static class RegistryChangeNotifier
    {
        private const int ErrorSuccess = 0;
        private const int ErrorFileNotFound = 2;

        /// <summary>
        /// The folder that keeps the key with the full name keyName (e.g. HKEY_LOCAL_MACHINE\Software\X); null for
        /// a hive Mono does not keep in files.
        /// </summary>
        public static string KeyFolder(string keyName)
        {
            var parts = (keyName ?? string.Empty).Split(new[] { '\\' }, 2);
            string root;
            switch (parts[0].ToUpperInvariant())
            {
                case "HKEY_LOCAL_MACHINE":
                    var registryPath = Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH");
                    root = Path.Combine(string.IsNullOrEmpty(registryPath) ? "/etc/mono/registry" : registryPath, "LocalMachine");
                    break;
                case "HKEY_CURRENT_USER":
                    root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), ".mono", "registry", "CurrentUser");
                    break;
                default:
                    return null;
            }

            return parts.Length < 2 ? root : Path.Combine(root, parts[1].Replace('\\', Path.DirectorySeparatorChar).ToLowerInvariant());
        }

        /// <summary>
        /// Signals eventHandle at the next change of the key's values or sub keys; 0 on success, else a Win32
        /// error code (2 when the key has no folder).
        /// </summary>
        public static int RegNotifyChangeKeyValue(string keyName, bool watchSubtree, EventWaitHandle eventHandle)
        {
            var folder = KeyFolder(keyName);
            if (folder == null || eventHandle == null)
            {
                return ErrorFileNotFound;
            }

            Directory.CreateDirectory(folder);
            var watcher = new FileSystemWatcher(folder) { IncludeSubdirectories = watchSubtree };
            var fired = 0;
            void OnChange(object sender, EventArgs e)
            {
                if (Interlocked.Exchange(ref fired, 1) != 0)
                {
                    return;
                }

                watcher.EnableRaisingEvents = false;
                try
                {
                    eventHandle.Set();
                }
                catch (ObjectDisposedException)
                {
                }

                ThreadPool.QueueUserWorkItem(_ => watcher.Dispose());
            }

            watcher.Changed += OnChange;
            watcher.Created += OnChange;
            watcher.Deleted += OnChange;
            watcher.Renamed += OnChange;
            watcher.EnableRaisingEvents = true;
            return ErrorSuccess;
        }
    }
}
