/*
 * Holds the resource manager's static registries and the public methods that declare and remove
 * user-defined font dictionaries for each font theme type. Each public method first checks that
 * the theme type is a defined enum member and, where it takes an array, that the array is non-null
 * and non-empty. The URI overloads turn each URI into a ResourceDictionary through
 * ResourceManagerHelper and pass the result on to the ResourceDictionary[] overload. Every method
 * returns the same instance, so calls can be chained.
 */
using DaldeLix.UX.WPF.ResourceManager.Classes;
using DaldeLix.UX.WPF.ResourceManager.Enums;
using DaldeLix.UX.WPF.ResourceManager.HelperMethods;
using DaldeLix.UX.WPF.ResourceManager.Interfaces;
using System.Collections.Concurrent;
using System.Resources;
using System.Threading;
using System.Windows;

namespace DaldeLix.UX.WPF.ResourceManager;

public sealed partial class ResourceManager : IResourceManager, IResourceStyleManager, IResourceColorManager, IResourceFontManager, IDisposable
{
    /// <summary>
    /// Static, so one token source is shared by all ResourceManager instances; it starts out null.
    /// </summary>
    internal static CancellationTokenSource? _cancellationTokenSource = null;

    /// <summary>
    /// The concurrent dictionaries below tolerate access from several threads without an outer
    /// lock.
    /// </summary>
    internal static readonly ConcurrentDictionary<string, ResourceDictionaryInfo> InstalledResourceDictionaries = new();
    /// <summary>
    /// Seeded with an empty inner dictionary for both font theme types, so indexing by either one
    /// never misses a key.
    /// </summary>
    internal static readonly ConcurrentDictionary<UserDefinedFontThemeType, ConcurrentDictionary<string, ResourceDictionaryInfo>> InstalledUserDefinedFontResourceDictionaries = new() { { UserDefinedFontThemeType.DefaultFont, new() }, { UserDefinedFontThemeType.SystemFont, new() } };

    internal static readonly ConcurrentDictionary<string, ResourceDictionaryInfo> InstalledNonThemeColorResourceDictionaries = new();
    /// <summary>
    /// Private, unlike its neighbours, and seeded with one empty entry per user-defined color type,
    /// four in all.
    /// </summary>
    private static readonly ConcurrentDictionary<UserDefinedColorType, ConcurrentDictionary<string, ResourceDictionaryInfo>> InstalledUserDefinedColorUiResourceDictionaries = new() { { UserDefinedColorType.UserDefinedLightUI, new() }, { UserDefinedColorType.UserDefinedDarkUI, new() }, { UserDefinedColorType.UserDefinedHighContrastUI, new() }, { UserDefinedColorType.UserDefinedCustomColorUI, new() } };
    /// <summary>
    /// Built from a list of pairs, giving one empty inner dictionary for each of the three
    /// predefined color themes.
    /// </summary>
    internal static readonly ConcurrentDictionary<PreDefinedColorType, ConcurrentDictionary<string, ResourceDictionaryInfo>> AllExtraPreDefinedResourceDictionaries = new(new List<KeyValuePair<PreDefinedColorType, ConcurrentDictionary<string, ResourceDictionaryInfo>>>() { new(PreDefinedColorType.PreDefinedLightUI, new()), new(PreDefinedColorType.PreDefinedDarkUI, new()), new(PreDefinedColorType.PreDefinedHighContrastUI, new()) });

    /// <summary>
    /// This field and the next three are plain collections, not concurrent ones.
    /// </summary>
    internal static readonly HashSet<string> DefaultResourceManagerDictionaryNames = new();
    /// <summary>
    /// Starts with UXMessageBox as its only entry.
    /// </summary>
    internal static readonly List<UXControlName> UxControlsWithNoBaseStyle = new() { UXControlName.UXMessageBox };
    /// <summary>
    /// Each predefined color theme starts out with an empty list.
    /// </summary>
    internal static readonly Dictionary<PreDefinedColorType, List<ResourceDictionaryInfo>> PreDefinedColorThemeDictionary = new() { { PreDefinedColorType.PreDefinedLightUI, new() }, { PreDefinedColorType.PreDefinedDarkUI, new() }, { PreDefinedColorType.PreDefinedHighContrastUI, new() } };
    internal static readonly Dictionary<PreDefinedFontThemeType, List<ResourceDictionaryInfo>> PreDefinedFontThemeDictionary = new() { { PreDefinedFontThemeType.PreDefinedDefaultFont, new() }, { PreDefinedFontThemeType.PreDefinedSystemFont, new() } };

    private static readonly object ResourceManagerSharedResourceLock = new();

    public IResourceManager DeclareUserDefinedFontResourceDictionaries(UserDefinedFontThemeType userDefinedFontThemeType, Uri[] resourceDictionaryUriArray)
    {
        // Enum.IsDefined rejects values cast from out-of-range integers, such as
        // (UserDefinedFontThemeType)99, which would otherwise fail later as a missing key.
        if (!Enum.IsDefined(typeof(UserDefinedFontThemeType), userDefinedFontThemeType))
        {
            throw new InvalidCastException($"Cast of value {userDefinedFontThemeType} to UserDefinedFontThemeType is invalid");
        }
        if (resourceDictionaryUriArray == null)
        {
            throw new ArgumentNullException(nameof(resourceDictionaryUriArray));
        }
        // Checked here as well as in the helper, so the message names the zero length.
        if (resourceDictionaryUriArray.Length == 0)
        {
            throw new ArgumentException($"{nameof(resourceDictionaryUriArray)} length is zero");
        }
        var resourceDictionaryArray = ResourceManagerHelper.CreateResourceDictionaryArrayFromUriArray(resourceDictionaryUriArray);
        // Hands the built dictionaries to the ResourceDictionary[] overload for registration.
        DeclareUserDefinedFontResourceDictionaries(userDefinedFontThemeType, resourceDictionaryArray);
        return this;
    }

    public IResourceManager RemoveUserDefinedFontResourceDictionaries(UserDefinedFontThemeType userDefinedFontThemeType, ResourceDictionary[] resourceDictionaries)
    {
        if (!Enum.IsDefined(typeof(UserDefinedFontThemeType), userDefinedFontThemeType))
        {
            throw new InvalidCastException($"Cast of value {userDefinedFontThemeType} to UserDefinedFontThemeType is invalid");
        }
        if (resourceDictionaries == null)
        {
            throw new ArgumentNullException(nameof(resourceDictionaries));
        }
        if (resourceDictionaries.Length == 0)
        {
            throw new ArgumentException($"{nameof(resourceDictionaries)} length is zero");
        }

        // Matching is by name only: "Fonts/Large.xaml" and "Other/Large.xaml" both map to "Large"
        // and remove the same entry.
        foreach (var resourceDictionary in resourceDictionaries)
        {
            var resourceDictionaryName = ResourceManagerHelper.GetResourceDictionaryName(resourceDictionary);
            // TryRemove ignores names that are absent, so unknown or repeated entries do nothing
            // and raise no error.
            UserDefinedFontResourceDictionaries[userDefinedFontThemeType].TryRemove(resourceDictionaryName, out _);
        }
        return this;
    }

    public IResourceManager RemoveUserDefinedFontResourceDictionaries(UserDefinedFontThemeType userDefinedFontThemeType, Uri[] resourceDictionaryUriArray)
    {
        if (!Enum.IsDefined(typeof(UserDefinedFontThemeType), userDefinedFontThemeType))
        {
            throw new InvalidCastException($"Cast of value {userDefinedFontThemeType} to UserDefinedFontThemeType is invalid");
        }
        if (resourceDictionaryUriArray == null)
        {
            throw new ArgumentNullException(nameof(resourceDictionaryUriArray));
        }
        if (resourceDictionaryUriArray.Length == 0)
        {
            throw new ArgumentException($"{nameof(resourceDictionaryUriArray)} length is zero");
        }
        // These dictionaries are built only to derive names for removal, reusing the helper's name
        // rule.
        var resourceDictionaryArray = ResourceManagerHelper.CreateResourceDictionaryArrayFromUriArray(resourceDictionaryUriArray);
        RemoveUserDefinedFontResourceDictionaries(userDefinedFontThemeType, resourceDictionaryArray);
        return this;
    }

    public IResourceManager RemoveAllUserDefinedFontResourceDictionaries(UserDefinedFontThemeType userDefinedFontThemeType)
    {
        if (!Enum.IsDefined(typeof(UserDefinedFontThemeType), userDefinedFontThemeType))
        {
            throw new InvalidCastException($"Cast of value {userDefinedFontThemeType} to UserDefinedFontThemeType is invalid");
        }
        // Clear empties only this theme's inner dictionary; entries for the other font theme stay.
        UserDefinedFontResourceDictionaries[userDefinedFontThemeType].Clear();
        return this;
    }
}
