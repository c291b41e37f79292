/*
 * Supplies, for the .NET Framework build, members that newer .NET has built in: Math.Clamp,
 * dictionary TryAdd, pair deconstruction, and a value-checked remove and a throwing Add on
 * ConcurrentDictionary, so shared code calls them under the same names.
 */
namespace DaldeLix.UX.WPF
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;

    /// <summary>
    /// Members of newer .NET that the library's code calls, for its .NET Framework build.
    /// </summary>
    internal static class Net48Support
    {
        extension(Math)
        {
            // Bounds are tested low first: Clamp(12, 0, 10) gives 10 and Clamp(-3, 0, 10) gives 0;
            // a NaN fails both comparisons and comes back unchanged.
            public static double Clamp(double value, double min, double max) => value < min ? min : value > max ? max : value;

            public static int Clamp(int value, int min, int max) => value < min ? min : value > max ? max : value;
        }

        public static bool TryAdd<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue value)
        {
            if (dictionary.ContainsKey(key))
            {
                return false;
            }

            dictionary.Add(key, value);
            return true;
        }

        public static void Deconstruct<TKey, TValue>(this KeyValuePair<TKey, TValue> pair, out TKey key, out TValue value)
        {
            key = pair.Key;
            value = pair.Value;
        }

        public static bool TryRemove<TKey, TValue>(this ConcurrentDictionary<TKey, TValue> dictionary, KeyValuePair<TKey, TValue> item)
        {
            // Removes the entry only when both its key and its value match the pair.
            return ((ICollection<KeyValuePair<TKey, TValue>>)dictionary).Remove(item);
        }

        /// <summary>
        /// Lets collection initializers fill a concurrent dictionary.
        /// </summary>
        public static void Add<TKey, TValue>(this ConcurrentDictionary<TKey, TValue> dictionary, TKey key, TValue value)
        {
            // Resolves to the dictionary's own TryAdd, not to the extension above.
            if (!dictionary.TryAdd(key, value))
            {
                throw new ArgumentException("An item with the same key has already been added.", nameof(key));
            }
        }
    }
}
