using System.Text.RegularExpressions;

namespace Torritix.Scv.Measurement.Interfaces
{
    /// <summary>
    /// Internal helper for dealing with components
    /// </summary>
    internal static class ComponentHelpers
    {
        /// <summary>
        /// Get a value for comparing an arbitrary string
        /// </summary>
        /// <param name="data"></param>
        /// <returns>A normalized string where all non-alphanumeric are removed and the string is lower case</returns>
        internal static string GetComparisonString(string data)
        {
            // This removes every character other than ASCII letters and digits, so "DDR4-3200 "
            // and "ddr4 3200" both become "ddr43200".
            Regex pattern = new("[^a-zA-Z0-9]");
            // Null data is treated as an empty string.
            var result = pattern.Replace(data ?? string.Empty, string.Empty).ToLower();

            // Replace default strings with an empty string
            if (string.IsNullOrEmpty(result) ||
                result.Equals("unknown") ||
                result.Equals("notspecified"))
            {
                // These placeholder values become empty, so "Unknown", "N/A"-free blanks and "Not
                // Specified" all compare equal to each other and to an empty string.
                result = string.Empty;
            }

            return result;
        }

        /// <summary>
        /// Perform a normalized comparison, ignoring casing, whitespace, and punctuation
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        internal static bool CompareComponentStrings(string a, string b)
        {
            // Because of the placeholder folding, "Not Specified" and "" compare equal here, but
            // "0000" and "" do not.
            return string.Equals(GetComparisonString(a), GetComparisonString(b));
        }
    }
}
