using System.Resources;

namespace DaldeLix.UX.WPF.ResourceManager;

/// <summary>
/// UX localization manager
/// </summary>
public class UxLocalizationManager
{
    /// <summary>
    /// Instance property to UX localization manager class
    /// </summary>
    public static UxLocalizationManager Instance { get; set; }

    /// <summary>
    /// ResourceManager property to UX localization manager class
    /// </summary>
    public System.Resources.ResourceManager ResourceManager { get; set; }
}
