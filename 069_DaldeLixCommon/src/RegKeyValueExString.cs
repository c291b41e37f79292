using Microsoft.Win32;
using System;

namespace DaldeLix.Common
{
    /// <summary>
    /// Typed accessor for an expand-string registry value; callers get the stored text back as a
    /// string.
    /// </summary>
    [System.Runtime.Versioning.SupportedOSPlatform("windows")]
    public class RegKeyValueExString : RegKeyValue
    {
        public RegKeyValueExString(string valueName) : base(valueName, RegistryValueKind.ExpandString)
        {}

        /// <summary>
        /// Gets a value from a registry key as a string.
        /// </summary>
        /// <param name="regKey">The registry key to retrieve the value from.</param>
        /// <param name="defaultValue">The value to return in case the key/value doesn't exist. Default is empty string (not 'nullptr')</param>
        /// <returns>The read value as string or defaultValue in case the key didn't exist.</returns>
        /// <exception cref="ArgumentException">Thrown when the stored value kind doesn't match the expected one.</exception>
        public string GetValue(RegistryKey regKey, string defaultValue = "")
        {
            return GetValue(regKey, RegistryValueKind.ExpandString, defaultValue);
        }

        public string GetValue(RegistryKey regKey, RegistryValueKind expectedRegValKind,
            string defaultValue = "")
        {
            // safeguard against null key
            if (regKey == null)
            {
                return defaultValue;
            }

            RegistryValueKind regValKind = RegistryValueKind.None;
            try
            {
                // Any failure to read the kind, including a missing value, falls back to the
                // default instead of throwing.
                regValKind = regKey.GetValueKind(ValueName);
            }
            catch (Exception)
            {
                // this is not an error. It is just failing to get the data back.
                return defaultValue;
            }

            // A kind mismatch is treated as a caller or data error, so it throws rather than
            // returning the default.
            if (regValKind != expectedRegValKind)
            {
                throw new ArgumentException($"{ValueName} had an expected value kind of {expectedRegValKind} but was {regValKind} instead.");
            }

            // With the default options, Microsoft.Win32 expands environment variables in
            // expand-string data, so the returned text may differ from what was written.
            object valueObject = regKey.GetValue(ValueName);
            if (valueObject == null)
            {
                return defaultValue;
            }
            return valueObject as string;
        }

        /// <summary>
        /// Checks only that the stored data comes back as a string, so a plain string kind passes
        /// too.
        /// </summary>
        public bool IsTypeCorrect( RegistryKey regKey)
        {
            return IsTypeCorrect(regKey, typeof(string));
        }
    }
}
