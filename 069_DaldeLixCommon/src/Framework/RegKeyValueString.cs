using Microsoft.Win32;

namespace DaldeLix.Common
{
    /// <summary>
    /// A REG_SZ value of a registry key.
    /// </summary>
    [System.Runtime.Versioning.SupportedOSPlatform("windows")]
    public class RegKeyValueString : RegKeyValue
    {
        public RegKeyValueString(string valueName) : base(valueName, RegistryValueKind.String)
        {
        }

        /// <summary>
        /// The value, or the default when the key is null or the value is missing or not a string.
        /// </summary>
        public string GetValue(RegistryKey regKey, string defaultValue = "")
        {
            return IsTypeCorrect(regKey, typeof(string)) ? (string)regKey.GetValue(ValueName) : defaultValue;
        }
    }
}
