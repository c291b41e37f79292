/*
 * Ties a property to one registry value, or with kind None to a subkey, by a single name whose
 * meaning the kind selects.
 */
using Microsoft.Win32;
using System;

namespace Torritix.TrustedDevice.PolicyManager.Interfaces
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class RegistryOverridePropertyAttribute : Attribute
    {
        public const string UseRegistryKeyAsValue = "_{4B10AEE7-5C4E-4ABB-987A-DE38C61851AE}";

        private readonly string _valueName;

        /// <summary>
        /// With kind None the name is a subkey, so ValueName is empty and SubKeyName holds it; any
        /// other kind swaps them.
        /// </summary>
        public string ValueName { get { return ValueType == RegistryValueKind.None ? string.Empty : _valueName; } }
        public string SubKeyName { get { return ValueType != RegistryValueKind.None ? string.Empty : _valueName; } }

        public RegistryValueKind ValueType { get; }

        public RegistryOverridePropertyAttribute(string valueName, RegistryValueKind valueType)
        {
            if (valueName == null) throw new ArgumentNullException("valueName");

            // The marker name requires String kind, otherwise construction throws.
            if (valueName.Equals(UseRegistryKeyAsValue) && valueType != RegistryValueKind.String) throw new InvalidProgramException($"If using key for the value, property type must be {RegistryValueKind.String}");

            _valueName = valueName;
            ValueType = valueType;
        }
    }
}
