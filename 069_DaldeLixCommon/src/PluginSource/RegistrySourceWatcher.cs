using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.Win32;

namespace DaldeLix.Common.PluginSource
{
    /// <summary>
    /// A plug-in source over a registry key whose sub-keys name plug-in DLLs (value DllPath), like the registry
    /// source, that also watches the key: when a sub-key is added (a plug-in installed while the program runs),
    /// NewRegistrationDetected is raised and the next GetPluginAssemblies lists only the DLLs not listed before.
    /// The key is checked every few seconds.
    /// </summary>
    public sealed class RegistrySourceWatcher<T> : PluginSource<T>, IDisposable
        where T : IFrameworkPlugin
    {
        private const string DllKeyName = "DllPath";
        private static readonly TimeSpan CheckInterval = TimeSpan.FromSeconds(5);
        private readonly RegistrySourceData data;
        private readonly HashSet<string> listedFiles = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private readonly Timer timer;
        private HashSet<string> knownSubKeys;

        public RegistrySourceWatcher(ILog log, RegistrySourceData data)
            : base(log, data.ExternalInterfaceType)
        {
            this.data = data;
            knownSubKeys = SubKeys();
            timer = new Timer(_ => CheckForNewRegistrations(), null, CheckInterval, CheckInterval);
        }

        /// <summary>
        /// A plug-in was registered under the key since it was last checked.
        /// </summary>
        public event EventHandler NewRegistrationDetected;

        public override bool IsInstalled => true;

        public void Dispose()
        {
            timer.Dispose();
        }

        protected override IEnumerable<FileInfo> GetAssemblies()
        {
            var files = new List<FileInfo>();
            if (!data.IsValid() || !InterfaceType.IsAssignableFrom(PluginType))
            {
                return files;
            }

            foreach (var keyName in SubKeys())
            {
                try
                {
                    using (var subKey = data.RegKey.OpenSubKey(keyName))
                    {
                        var path = subKey?.GetValue(DllKeyName, string.Empty) as string;
                        if (!string.IsNullOrWhiteSpace(path) && System.IO.File.Exists(path) && listedFiles.Add(path))
                        {
                            files.Add(new FileInfo(path));
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log?.Debug("exception parsing subkey {0} - {1}", keyName, ex.Message);
                }
            }

            return files;
        }

        private HashSet<string> SubKeys()
        {
            try
            {
                return new HashSet<string>(data.RegKey?.GetSubKeyNames() ?? new string[0], StringComparer.OrdinalIgnoreCase);
            }
            catch (Exception ex)
            {
                Log?.Debug("exception reading the plug-in key - {0}", ex.Message);
                return new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            }
        }

        private void CheckForNewRegistrations()
        {
            var current = SubKeys();
            bool added = current.Any(k => !knownSubKeys.Contains(k));
            knownSubKeys = current;
            if (added)
            {
                NewRegistrationDetected?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
