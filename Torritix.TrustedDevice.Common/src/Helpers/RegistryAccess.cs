/*
 * Wraps the Windows registry under HKEY_LOCAL_MACHINE for the plug-ins. RegistryAccess.Factory is
 * the one settable entry point. RegistryKeyFactory opens or creates keys and hands them out as
 * RegistryKeyWrapper, which callers dispose to close the key. Missing keys surface as
 * KeyNotFoundException and mistyped values as RegistryValueTypeException. RegistryInformation
 * catches exactly these two and falls back to this library's version.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.AccessControl;
using Microsoft.Win32;
using Torritix.TrustedDevice.Common.Exceptions;
using Torritix.TrustedDevice.Common.Interfaces;

namespace Torritix.TrustedDevice.Common.Helpers
{
    /// <summary>
    /// The registry access the plug-ins share.
    /// </summary>
    public static class RegistryAccess
    {
        /// <summary>
        /// Replacing this instance changes the registry source for every later caller,
        /// RegistryInformation included.
        /// </summary>
        public static IRegistryKeyFactory Factory { get; set; } = new RegistryKeyFactory();
    }

    /// <summary>
    /// IRegistryKeyFactory over Microsoft.Win32.Registry (HKEY_LOCAL_MACHINE).
    /// </summary>
    public class RegistryKeyFactory : IRegistryKeyFactory
    {
        public IRegistryKey OpenKey(string keyPath, RegistryView view = RegistryView.Registry64)
        {
            var baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, view);
            // The subkey is opened writable, so this needs write access even for a caller that
            // only reads.
            var key = baseKey.OpenSubKey(keyPath, true);
            if (key == null)
            {
                // A missing key is reported by exception, never by a null result.
                baseKey.Dispose();
                throw new KeyNotFoundException($"Registry key {keyPath} not found");
            }

            return new RegistryKeyWrapper(key);
        }

        public IRegistryKey CreateKey(string keyPath, RegistrySecurity security, RegistryView view = RegistryView.Registry64)
        {
            using (var baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, view))
            {
                // CreateSubKey opens the key when it exists and otherwise creates it, along with
                // any missing parents.
                var key = security == null
                    ? baseKey.CreateSubKey(keyPath, RegistryKeyPermissionCheck.ReadWriteSubTree)
                    : baseKey.CreateSubKey(keyPath, RegistryKeyPermissionCheck.ReadWriteSubTree, security);
                return new RegistryKeyWrapper(key);
            }
        }
    }

    /// <summary>
    /// IRegistryKey over a Microsoft.Win32.RegistryKey.
    /// </summary>
    public class RegistryKeyWrapper : IRegistryKey
    {
        private readonly RegistryKey _key;

        public RegistryKeyWrapper(RegistryKey key)
        {
            // A null key is rejected here, so every wrapper method can use _key without checks.
            _key = key ?? throw new ArgumentNullException(nameof(key));
        }

        public string Name => _key.Name;

        public Microsoft.Win32.SafeHandles.SafeRegistryHandle Handle => _key.Handle;

        public T QueryValue<T>(string valueName, T defaultValue)
        {
            var value = _key.GetValue(valueName);
            if (value == null)
            {
                return defaultValue;
            }

            // The match is by exact runtime type: a DWORD comes back as int, so QueryValue<long>
            // on it throws instead of widening.
            if (value is T typed)
            {
                return typed;
            }

            throw new RegistryValueTypeException($"Registry value {valueName} is {value.GetType().Name}, not {typeof(T).Name}");
        }

        public void SetValue<T>(string valueName, T value)
        {
            object stored = value;
            var kind = RegistryValueKind.Unknown;
            // Only int, long, string[], byte[] and string get an explicit kind. Any other value,
            // null included, goes through SetValue without a kind and lets RegistryKey choose one.
            switch (stored)
            {
                case int _:
                    kind = RegistryValueKind.DWord;
                    break;
                case long _:
                    kind = RegistryValueKind.QWord;
                    break;
                case string[] _:
                    kind = RegistryValueKind.MultiString;
                    break;
                case byte[] _:
                    kind = RegistryValueKind.Binary;
                    break;
                case string _:
                    kind = RegistryValueKind.String;
                    break;
            }

            if (kind == RegistryValueKind.Unknown)
            {
                _key.SetValue(valueName, stored);
            }
            else
            {
                _key.SetValue(valueName, stored, kind);
            }
        }

        public void DeleteValue(string valueName)
        {
            // Passing false makes deleting an absent value a no-op instead of an error.
            _key.DeleteValue(valueName, false);
        }

        public IRegistryKey OpenSubKey(string subKeyName)
        {
            var key = _key.OpenSubKey(subKeyName, true);
            if (key == null)
            {
                throw new KeyNotFoundException($"Registry key {subKeyName} not found under {Name}");
            }

            return new RegistryKeyWrapper(key);
        }

        public IEnumerable<string> GetSubKeyNames() => _key.GetSubKeyNames();

        public IEnumerable<KeyValuePair<string, object>> EnumValues()
        {
            // ToList reads every value now, so the result stays valid after the key is disposed.
            return _key.GetValueNames().Select(n => new KeyValuePair<string, object>(n, _key.GetValue(n))).ToList();
        }

        public void Dispose()
        {
            _key.Dispose();
        }
    }

    /// <summary>
    /// The installer's registry entries of the agent.
    /// </summary>
    public class RegistryInformation : IRegistryInformation
    {
        public const string InstallerVersionValueName = "Version";

        /// <summary>
        /// The installed version (value "Version" of the agent's configuration key); the version of this
        /// library when the installer has written none.
        /// </summary>
        /// <summary>
        /// The version of the operating system the agent runs on.
        /// </summary>
        public string OperatingSystemVersion()
        {
            // VersionString includes the platform name as well as the version numbers.
            return Environment.OSVersion.VersionString;
        }

        /// <summary>
        /// Called by SystemInformationFactory.Create to fill ClientVersion. A blank or whitespace
        /// value counts as absent. Any exception other than the two caught ones propagates, such as
        /// one from opening the key writable without access.
        /// </summary>
        public string ApplicationInstallerVersion()
        {
            try
            {
                using (var key = RegistryAccess.Factory.OpenKey(AgentConfiguration.ConfigRegistryKey))
                {
                    var version = key.QueryValue<string>(InstallerVersionValueName, null);
                    if (!string.IsNullOrWhiteSpace(version))
                    {
                        return version;
                    }
                }
            }
            catch (KeyNotFoundException)
            {
            }
            catch (RegistryValueTypeException)
            {
            }

            return typeof(RegistryInformation).Assembly.GetName().Version.ToString();
        }
    }
}
