using System.Collections;
using System.Globalization;
using System.Resources;

namespace DaldeLix.Common.Extensions
{
    /// <summary>
    /// Resource existence checks.
    /// </summary>
    public static class ResourceManagerExtension
    {
        /// <summary>
        /// Checks if a resource exists by name in the resource manager
        /// </summary>
        /// <param name="resourceManager">The resource manager instance</param>
        /// <param name="resourceName">The resource name to check existence of</param>
        /// <returns>Whether the resource exists in the resource manager</returns>
        public static bool ResourceExists(this ResourceManager resourceManager, string resourceName)
        {
            // Uses the invariant culture, so only the neutral resources are searched.
            return resourceManager.ResourceExists(resourceName, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Checks if a resource exists by name in the resource manager
        /// </summary>
        /// <param name="resourceManager">The resource manager instance</param>
        /// <param name="resourceName">The resource name to check existence of</param>
        /// <param name="culture">The culture for which to look up the resource</param>
        /// <returns>Whether the resource exists in the resource manager</returns>
        public static bool ResourceExists(this ResourceManager resourceManager, string resourceName, CultureInfo culture)
        {
            // createIfNotExists loads the set, and tryParents falls back to parent cultures, so a
            // key found only in the neutral resources still counts.
            var rs = resourceManager.GetResourceSet(culture, true, true);
            if (rs != null)
            {
                // The compare is ordinal and case-sensitive, and it scans every entry, so each
                // call costs time in proportion to the size of the set.
                foreach (DictionaryEntry item in rs)
                    if (string.Compare(item.Key.ToString(), resourceName) == 0)
                        return true;
            }
            return false;
        }
    }
}
