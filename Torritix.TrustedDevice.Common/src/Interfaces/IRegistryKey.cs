using System;
using System.Collections.Generic;
using System.Security.AccessControl;
using Microsoft.Win32;

namespace Torritix.TrustedDevice.Common.Interfaces
{
    /// <summary>
    /// An open registry key (HKLM).
    /// </summary>
    public interface IRegistryKey : IDisposable
    {
        string Name { get; }

        /// <summary>
        /// The native handle of the key (Windows).
        /// </summary>
        Microsoft.Win32.SafeHandles.SafeRegistryHandle Handle { get; }

        /// <summary>
        /// The value, or defaultValue when it is missing; a value of another type throws
        /// RegistryValueTypeException.
        /// </summary>
        T QueryValue<T>(string valueName, T defaultValue);

        void SetValue<T>(string valueName, T value);

        void DeleteValue(string valueName);

        /// <summary>
        /// The sub key; KeyNotFoundException when it is missing.
        /// </summary>
        IRegistryKey OpenSubKey(string subKeyName);

        IEnumerable<string> GetSubKeyNames();

        IEnumerable<KeyValuePair<string, object>> EnumValues();
    }

    /// <summary>
    /// Opens and creates keys under HKEY_LOCAL_MACHINE.
    /// </summary>
    public interface IRegistryKeyFactory
    {
        /// <summary>
        /// KeyNotFoundException when the key is missing.
        /// </summary>
        IRegistryKey OpenKey(string keyPath, RegistryView view = RegistryView.Registry64);

        IRegistryKey CreateKey(string keyPath, RegistrySecurity security, RegistryView view = RegistryView.Registry64);
    }
}
