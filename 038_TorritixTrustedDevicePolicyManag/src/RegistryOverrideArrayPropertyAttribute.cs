/*
 * Marks a property as an array overridable from the registry, either through separate add and
 * remove keys or through one subkey or multi-string value named by the constructor argument.
 */
namespace Torritix.TrustedDevice.PolicyManager.Interfaces
{
    [System.AttributeUsage(System.AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class RegistryOverrideArrayPropertyAttribute : System.Attribute
    {
        private readonly string _subKeyName;

        public string AddKey { get; set; }
        public string RemoveKey { get; set; }
        /// <summary>
        /// Both are empty once AddKey or RemoveKey is set; otherwise MultiString routes the name to
        /// ValueName and any other kind routes it to SubKey.
        /// </summary>
        public string SubKey { get { if (!UseSubkey() || RegistryType == Microsoft.Win32.RegistryValueKind.MultiString) { return string.Empty; } return _subKeyName; } }
        public string ValueName { get { if (!UseSubkey() || RegistryType != Microsoft.Win32.RegistryValueKind.MultiString) { return string.Empty; } return _subKeyName; } }

        public Microsoft.Win32.RegistryValueKind RegistryType { get; }

        public RegistryOverrideArrayPropertyAttribute(string subKey = "", Microsoft.Win32.RegistryValueKind regType = Microsoft.Win32.RegistryValueKind.None)
        {
            _subKeyName = subKey;
            RegistryType = regType;
        }

        /// <summary>
        /// True only when both AddKey and RemoveKey are null, empty or whitespace.
        /// </summary>
        private bool UseSubkey()
        {
            return string.IsNullOrWhiteSpace(AddKey) && string.IsNullOrWhiteSpace(RemoveKey);
        }
    }
}
