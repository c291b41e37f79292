using System;
using System.Runtime.Serialization;

namespace DaldeLix.Plugin.SecureStorage.Interfaces
{
    /// <summary>
    /// Extends <c>SerializationInfo</c>
    /// </summary>
    public static class SerializationInfoExtensions
    {
        /// <summary>
        /// Checks to see if the given name exists in the given SerializationInfo
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException">
        /// info
        /// or
        /// name
        /// </exception>
        public static bool Exists(this SerializationInfo info, string name)
        {
            if (info == null)
            {
                throw new ArgumentNullException(nameof(info));
            }
            // Empty names are rejected too, and are reported as ArgumentNullException.
            if (String.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException(nameof(name));
            }
                   
            // SerializationInfo has no lookup that doesn't throw, so every entry is scanned.
            // GetValue on a missing name throws SerializationException.
            SerializationInfoEnumerator enumerator = info.GetEnumerator();

            while(enumerator.MoveNext())
            {
                SerializationEntry entry = enumerator.Current;
                // Ordinal, case-sensitive comparison.
                if (name == entry.Name)
                {
                    return true;
                }
            }

            // An info with no entries returns false.
            return false;
        }
    }
}
