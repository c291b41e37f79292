/*
 * Static helpers that turn URIs into ResourceDictionary objects and derive a dictionary's short
 * name from its Source. The name rule matches the one in ResourceDictionaryInfo, so both give the
 * same name for the same URI.
 */
using System.IO;
using System.Windows;

namespace DaldeLix.UX.WPF.ResourceManager.HelperMethods;

internal static class ResourceManagerHelper
{
    /// <summary>
    /// Only CreateResourceDictionaryArrayFromUriArray takes this lock, so concurrent calls to that
    /// method run one at a time.
    /// </summary>
    private static readonly object _resourceManagerHelperMethodsLock = new();

    internal static ResourceDictionary[] CreateResourceDictionaryArrayFromUriArray(Uri[] resourceDictionaryUriArray)
    {
        lock (_resourceManagerHelperMethodsLock)
        {
            if (resourceDictionaryUriArray == null)
            {
                throw new ArgumentNullException(nameof(resourceDictionaryUriArray));
            }
            if (resourceDictionaryUriArray.Length == 0)
            {
                throw new ArgumentException(nameof(resourceDictionaryUriArray));
            }

            List<ResourceDictionary> resourceDictionaryToReturn = new();

            // The output keeps the input's order and length: three URIs give three dictionaries,
            // index for index, and duplicate URIs are not merged.
            for (var i = 0; i < resourceDictionaryUriArray.Length; i++)
            {
                resourceDictionaryToReturn.Add(new ResourceDictionary() { Source = resourceDictionaryUriArray[i] });
            }

            return resourceDictionaryToReturn.ToArray();
        }
    }

    internal static ResourceDictionary CreateResourceDictionaryFromXamlFile(string uriString)
    {
        // RelativeOrAbsolute accepts both relative paths and full pack or file URIs.
        return new ResourceDictionary() { Source = new Uri(uriString, UriKind.RelativeOrAbsolute) };
    }

    internal static string GetResourceDictionaryName(ResourceDictionary resourceDictionary)
    {
        return Path.GetFileNameWithoutExtension(resourceDictionary.Source.ToString());
    }
}
