/*
 * Describes a plugin source read from the registry: each subkey of the given key names one plugin
 * DLL through its "DllPath" value. An entry is valid whenever it has a key, and the source always
 * reports itself as installed. GetAssemblies checks that the external interface type is assignable
 * to InterfaceType. It then opens each subkey in turn and keeps only paths that point to existing
 * files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;

namespace DaldeLix.Common.PluginSource
{
    internal struct RegistryPluginsData
    {
        public RegistryPluginsData(RegistryKey regKey, Type externalInterfaceType)
        {
            RegKey = regKey;
            ExternalInterfaceType = externalInterfaceType;
        }

        public bool IsValid()
        {
            // The key is not opened or read here, so an empty key passes and produces no files
            // later.
            return RegKey != null;
        }

        public RegistryKey RegKey { get; }
        public Type ExternalInterfaceType { get; }
    }

    internal sealed class RegistryPlugins<T> : PluginSource<T>
        where T : IFrameworkPlugin
    {
        public static void CreateSources(ref IList<PluginSource<T>> pluginSources, ILog log, List<RegistryPluginsData> dataList)
        {
            foreach (RegistryPluginsData data in dataList)
                if (data.IsValid()) pluginSources.Add(new RegistryPlugins<T>(log, data));
        }

        private RegistryPlugins(ILog log, RegistryPluginsData data)
            : base(log, data.ExternalInterfaceType)
        {
            _data = data;
        }

        public override bool IsInstalled => true;

        protected override IEnumerable<FileInfo> GetAssemblies()
        {
            var r = new List<FileInfo>();
            // A mismatched external type is logged as an error and produces an empty list.
            if (InterfaceType.IsAssignableFrom(_data.ExternalInterfaceType) == false)
            {
                Log?.Error($"external type {_data.ExternalInterfaceType} must implement {InterfaceType}");
                return r;
            }
            // This call sits outside the per-subkey try, so an exception here propagates to the
            // caller.
            string[] subKeyNames = _data.RegKey.GetSubKeyNames();
            foreach (string keyName in subKeyNames)
                try
                {
                    // Each subkey is disposed after use. The parent RegKey is not disposed by this
                    // code.
                    using (RegistryKey subKey = _data.RegKey.OpenSubKey(keyName))
                    {
                        if (subKey == null) continue;
                        // A missing value returns the empty default. A non-string value such as a
                        // DWORD becomes null through "as", and both are skipped by the next check.
                        var pluginDllPath = subKey.GetValue(_dllKeyName, string.Empty) as string;
                        if (string.IsNullOrWhiteSpace(pluginDllPath)) continue;
                        var file = new FileInfo(pluginDllPath);
                        // Paths to missing files are skipped silently, without logging.
                        if (!file.Exists) continue;
                        r.Add(file);
                    }
                }
                catch (Exception ex)
                {
                    // A failure on one subkey is logged at debug level and enumeration continues
                    // with the rest.
                    Log?.Debug("exception parsing subkey {0} - {1}", new object[] { keyName, ex.Message });
                }
            return r;
        }

        /// <summary>
        /// The name of the value read inside every subkey to get the DLL path.
        /// </summary>
        private const string _dllKeyName = "DllPath";

        private readonly RegistryPluginsData _data;
    }
}
