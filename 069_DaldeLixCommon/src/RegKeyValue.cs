using Microsoft.Win32;
using System;

namespace DaldeLix.Common
{
    /// <summary>
    /// Base for typed registry values: pairs a value name with the kind used when writing it.
    /// </summary>
    [System.Runtime.Versioning.SupportedOSPlatform("windows")]
    public class RegKeyValue
    {
        protected RegKeyValue(string valueName, RegistryValueKind valueKind)
        {
            this.valueName = valueName;
            this.valueKind = valueKind;
        }

        /// <summary>
        /// The kind of the value stored in the registry
        /// </summary>
        public RegistryValueKind ValueKind => valueKind;

        /// <summary>
        /// Name representing this value in the registry
        /// </summary>
        public string ValueName => valueName;

        /// <summary>
        /// Deletes the registry key/value pair with this object's
        /// <see cref="ValueName"/> from the provided regKey.
        /// </summary>
        /// <param name="regKey">The regKey to delete from.</param>
        public void DeleteValue(RegistryKey regKey)
        {
            // if the reg key value is set then delete it
            if (IsValueSet(regKey))
            {
                // Deleting only after IsValueSet avoids the exception DeleteValue throws for a
                // missing name.
                regKey.DeleteValue(ValueName);
            }
        }

        /// <summary>
        /// Will return true if the <paramref name="regKey"/>
        /// passed in has a value set of the type <paramref name="t"/>
        /// </summary>
        /// <param name="regKey">The key to check the value in</param>
        /// <param name="t">The expected type of the value</param>
        protected bool IsTypeCorrect(RegistryKey regKey, Type t)
        {
            if (regKey == null)
            {
                return false;
            }
            // A null key or a missing value yields false rather than an exception.
            object val = regKey.GetValue(valueName);
            return ( (val != null) && (val.GetType() == t));
        }

        /// <summary>
        /// Will return true if the <paramref name="regKey"/>
        /// passed in has a value set
        /// </summary>
        /// <param name="regKey">The key to check for the value is set</param>
        public bool IsValueSet(RegistryKey regKey)
        {
            // Unlike the read methods, a null regKey is not guarded here and fails on dereference;
            // DeleteValue inherits this.
            return regKey.GetValue(ValueName, null) != null;
        }

        public void SetValue(RegistryKey regKey, Object valueObject)
        {
            // Always writes with this object's kind; valueObject must be convertible to that kind
            // or the registry call throws.
            regKey.SetValue(ValueName, valueObject, ValueKind);
        }

        private readonly RegistryValueKind valueKind;
        private readonly string valueName;
    }
}
