/*
 * Reads typed values from one registry hive and converts what it finds. It falls back to the
 * caller's default whenever a key or value is missing, unreadable or of an unusable kind.
 * BaseRegistryAccessor does all reads and conversions against its root key. RegistryWrapper hands
 * out a new accessor per hive on every property access, and RegistryHelper reads
 * HKEY_LOCAL_MACHINE through it.
 */
namespace DaldeLix.Common
{
    using System;
    using Microsoft.Win32;

    /// <summary>
    /// Typed reads of one registry hive, by key path and value name.
    /// </summary>
    public interface IRegistryWrapper
    {
        string Hive { get; }

        bool GetRegKeyBoolean(string keyPath, string valueName, bool defaultValue = false);

        int GetRegKeyInt(string keyPath, string valueName, int defaultValue = 0);

        string GetRegKeyString(string keyPath, string valueName, string defaultValue = "");
    }

    /// <summary>
    /// These add no members; they only tell the hives apart by type.
    /// </summary>
    public interface IRegistryRoot : IRegistryWrapper { }

    public interface IRegistryLocalMachine : IRegistryWrapper { }

    public interface IRegistryCurrentUser : IRegistryWrapper { }

    public interface IRegistryUsers : IRegistryWrapper { }

    public interface IRegistryCurrentConfig : IRegistryWrapper { }

    /// <summary>
    /// Reads values under one root key. A missing key or value, or one of another kind, gives the default.
    /// </summary>
    public abstract class BaseRegistryAccessor : IRegistryWrapper
    {
        /// <summary>
        /// This class never disposes the root key.
        /// </summary>
        private readonly RegistryKey root;

        protected BaseRegistryAccessor(RegistryKey root)
        {
            this.root = root;
        }

        public abstract string Hive { get; }

        /// <summary>
        /// Example: DWORD 2 gives true; string "False" gives false, since bool.TryParse ignores
        /// case; string "0" gives false; string "yes" or a QWORD value gives the default.
        /// </summary>
        public bool GetRegKeyBoolean(string keyPath, string valueName, bool defaultValue = false)
        {
            var value = GetValue(keyPath, valueName);
            switch (value)
            {
                case int i:
                    return i != 0;
                case string s when bool.TryParse(s, out var b):
                    return b;
                case string s when int.TryParse(s, out var n):
                    return n != 0;
                default:
                    return defaultValue;
            }
        }

        public int GetRegKeyInt(string keyPath, string valueName, int defaultValue = 0)
        {
            var value = GetValue(keyPath, valueName);
            // A DWORD comes back as int, and a string is parsed as decimal, so "42" gives 42 and
            // "0x2A" gives the default. A QWORD comes back as long and also gives the default.
            return value is int i ? i : value is string s && int.TryParse(s, out var n) ? n : defaultValue;
        }

        public string GetRegKeyString(string keyPath, string valueName, string defaultValue = "")
        {
            // REG_SZ and REG_EXPAND_SZ values are strings; REG_MULTI_SZ is a string array and
            // gives the default.
            return GetValue(keyPath, valueName) is string s ? s : defaultValue;
        }

        private object GetValue(string keyPath, string valueName)
        {
            try
            {
                // A null path is read as the empty path. The key is closed on return, after the
                // value has been read.
                using (var key = root.OpenSubKey(keyPath ?? string.Empty))
                {
                    return key?.GetValue(valueName);
                }
            }
            catch (Exception)
            {
                // Any failure, such as missing access rights, reads as a missing value.
                return null;
            }
        }
    }

    /// <summary>
    /// The registry hives as IRegistryWrapper.
    /// </summary>
    public static class RegistryWrapper
    {
        /// <summary>
        /// Each access builds a new accessor; nothing is cached.
        /// </summary>
        public static IRegistryWrapper LocalMachine => new RegistryLocalMachine();

        public static IRegistryWrapper CurrentUser => new RegistryCurrentUser();

        public static IRegistryWrapper ClassesRoot => new RegistryRoot();

        public static IRegistryWrapper Users => new RegistryUsers();

        public static IRegistryWrapper CurrentConfig => new RegistryCurrentConfig();
    }

    /// <summary>
    /// Reads of HKEY_LOCAL_MACHINE values.
    /// </summary>
    public static class RegistryHelper
    {
        /// <summary>
        /// True for a value of any kind, an empty string included. A missing key or any failure, a
        /// null path among them, gives false.
        /// </summary>
        public static bool RegValueExists(string keyPath, string valueName)
        {
            try
            {
                using (var key = Registry.LocalMachine.OpenSubKey(keyPath))
                {
                    return key?.GetValue(valueName) != null;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Goes through a new LocalMachine accessor, so the same conversions apply.
        /// </summary>
        public static bool GetRegKeyBoolean(string keyPath, string valueName, bool defaultValue) =>
            RegistryWrapper.LocalMachine.GetRegKeyBoolean(keyPath, valueName, defaultValue);

        public static string GetRegKeyString(string keyPath, string valueName, string defaultValue) =>
            RegistryWrapper.LocalMachine.GetRegKeyString(keyPath, valueName, defaultValue);
    }
}
