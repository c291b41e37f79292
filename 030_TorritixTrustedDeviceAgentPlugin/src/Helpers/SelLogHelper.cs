/*
 * Stores and reads per-queue settings under a registry key named by the queue's GUID, below a
 * fixed base path, always in the 64-bit registry view. Every method rebuilds the same key path
 * from the GUID, so callers pass only the queue ID and a value name. Values pass through
 * unchanged, except a Dictionary<string, ushort>, which WriteValue flattens into a string array
 * and ReadValue rebuilds when the value name is SourceMap.
 */
using System.Collections.Generic;
using System.Globalization;
using Torritix.TrustedDevice.Agent.Plugin.SecureEventLog.Interfaces;
using Torritix.TrustedDevice.Common.Exceptions;
using Torritix.TrustedDevice.Common.Helpers;
using Microsoft.Win32;

namespace Torritix.TrustedDevice.Agent.Plugin.SecureEventLog.Helpers
{
    /// <summary>
    /// This class will help manage the SEL registry key. 
    /// </summary>
    internal class SelLogHelper : ISelRegistryHelper
    {
        /// <summary>
        /// Base path for every queue key; a queue with ID g lives at this path plus "\g".
        /// </summary>
        private const string DefaultRegistryPath = @"Software\Torritix\TrustedDevice\EventQueues";

        /// <inheritdoc />
        public void CreateRegistryKey(System.Guid eqId)
        {
            string key = $@"{DefaultRegistryPath}\{eqId}";
            // CreateKey opens the key or creates it, and the using block releases the handle at
            // once.
            using (RegistryAccess.Factory.CreateKey(key, null, RegistryView.Registry64))
            {
                // Close the key
            }
        }

        /// <inheritdoc />
        public object ReadValue(System.Guid eqId, string valueName)
        {
            string key = $@"{DefaultRegistryPath}\{eqId}";
            // ReadValue also uses CreateKey, so reading from a queue with no key creates an empty
            // key.
            var selRegistryKey = RegistryAccess.Factory.CreateKey(key, null, RegistryView.Registry64);
            // SourceMap is stored as a multi-string of "name=number" lines, for example "Audit=3",
            // and is read back as a Dictionary of string to ushort, the type the queues keep it in.
            if (valueName == @"SourceMap")
            {
                try
                {
                    string[] sourceEntries =
                        selRegistryKey.QueryValue<string[]>(valueName, null);
                    if (sourceEntries != null)
                    {
                        Dictionary<string, ushort> sourceMap = new Dictionary<string, ushort>();
                        foreach (var sourceEntry in sourceEntries)
                        {
                            if (!string.IsNullOrEmpty(sourceEntry))
                            {
                                string[] parts = sourceEntry.Split('=');
                                // Lines that do not split into exactly two parts are skipped, so a
                                // name that itself contains '=' is lost on read.
                                if (parts.Length == 2)
                                {
                                    // A repeated name keeps the last number read, and a number
                                    // that does not parse as a ushort throws out of this method.
                                    sourceMap[parts[0]] = ushort.Parse(parts[1], CultureInfo.InvariantCulture);
                                }
                            }
                        }
                        selRegistryKey.Dispose();
                        return sourceMap;
                    }
                    selRegistryKey.Dispose();
                    return null;
                }
                catch (RegistryValueTypeException)
                {
                    // just fall through
                }
            }
            // Reached for every other value name, and for SourceMap when the stored value has
            // another registry type, in which case it is returned as stored.
            object result = selRegistryKey.QueryValue<object>(valueName, null);
            selRegistryKey.Dispose();

            return result;
        }

        /// <inheritdoc />
        public bool RegistryKeyExists(System.Guid eqId)
        {
            string key = $@"{DefaultRegistryPath}\{eqId}";
            try
            {
                using (RegistryAccess.Factory.OpenKey(key, RegistryView.Registry64))
                {
                }
            }
            catch (KeyNotFoundException)
            {
                // Only a missing key maps to false; other failures when opening propagate to the
                // caller.
                return false;
            }
            return true;
        }

        /// <inheritdoc />
        public void WriteValue(System.Guid eqId, string valueName, object value)
        {
            string key = $@"{DefaultRegistryPath}\{eqId}";
            using (var selRegistryKey = RegistryAccess.Factory.CreateKey(key, null, RegistryView.Registry64))
            {
                // Check if value is Sources Dictionary<string, ushort> - save as String[]
                if (value.GetType() == typeof(Dictionary<string, ushort>))
                {
                    // Only an exact Dictionary<string, ushort> takes this path; each pair is
                    // written as "name=number", so {"Audit": 3} becomes ["Audit=3"], and an empty
                    // map writes an empty array.
                    List<string> sourceEntries = new List<string>();
                    var sourceMap = value as Dictionary<string, ushort>;
                    var keys = sourceMap?.Keys;
                    if (keys != null)
                    {
                        foreach (var eventSource in keys)
                        {
                            if (sourceMap.ContainsKey(eventSource))
                            {
                                string sourceEntry = $@"{eventSource}={sourceMap[eventSource]}";
                                sourceEntries.Add(sourceEntry);
                            }
                        }
                    }
                    selRegistryKey.SetValue(valueName, sourceEntries.ToArray());
                }
                else
                {
                    selRegistryKey.SetValue(valueName, value);
                }
            }
        }
    }
}
