using System.Collections.Generic;

namespace Torritix.TrustedDevice.Common
{
    public static class DictionaryExtensions
    {
        /// <summary>The value of the key, or null when the dictionary (or the key) is missing.</summary>
        public static TValue? TryGetNullable<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key)
            where TValue : struct
        {
            return dictionary != null && dictionary.TryGetValue(key, out var value) ? value : (TValue?)null;
        }
    }
}
