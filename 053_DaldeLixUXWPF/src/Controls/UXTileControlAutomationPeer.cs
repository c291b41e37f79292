using System;
using System.Globalization;
using System.Windows.Controls;
using DaldeLix.UX.WPF.ResourceManager;
using System.Windows.Automation.Peers;

namespace DaldeLix.UX.WPF.Controls
{
    /// <summary>
    /// Exposes an UXTile to UI Automation may determine that the element is of the specified type <see href="https://learn.microsoft.com/en-us/dotnet/framework/ui-automation/ui-automation-overview#user-controls-and-custom-controls"/>.
    /// </summary>
    public class UXTileControlAutomationPeer : UserControlAutomationPeer
    {
        /// <summary>
        /// Constructor for UXTileControlAutomationPeer
        /// </summary>
        /// <param name="owner">Control to create peer for</param>
        public UXTileControlAutomationPeer(UserControl owner) : base(owner)
    {
        }

        /// <summary>
        /// Gets a human readable string that contains the name of the control that is associated with this <see cref="UXTileControlAutomationPeer" />.
        /// </summary>
        /// <returns>The human readable string that contains the localized control type for the UXTile.</returns>
        protected override string GetLocalizedControlTypeCore()
        {
            
            // Resolution order is the localization manager first, then the exact UI culture name,
            // then its parent culture, and finally English.
            string result;
            UxLocalizationManager localizationManager = UxLocalizationManager.Instance;
            if (localizationManager != null)
            {
                // A missing manager or resource manager skips straight to the culture tables
                // without throwing.
                if (localizationManager.ResourceManager != null)
                {
                    try
                    {
                        // This call to the ResourceManager might result in an InvalidOperationException with a message "Resources Translations.xx-XX or Translations.xx could not be found.
                        // The fallback resource Translations.resx was also not found." Hence surrounding it with a try-catch block, if the exception is thrown,
                        // fall back to the culture based strings below.
                        string controlType = UxLocalizationManager.Instance?.ResourceManager?.GetString("UXTileType", null);
                        // Only a null lookup falls through; an empty string from the resources is
                        // returned as is.
                        if (controlType != null)
                        {
                            return controlType;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            //If the result from the UxLocalizationManager is not valid, continue to get the Control Type string from CurrentUICulture.
            result = CultureInfo.CurrentUICulture.Name switch
            {
                "de" => "Kachel",
                "zh-CN" => "磁贴",
                "es" => "Mosaico",
                "fr" => "Vignette",
                "pt-BR" => "telha",
                "ja" => "タイル",
                "zh-TW" => "動態磚",
                "zh-Hant" => "動態磚",
                "zh-Hans" => "磁贴",
                "zh" => "磁贴",
                "ko" => "타일",
                _ => string.Empty,
            };

            //If we are not able to decipher the U/I Culture from CurrentUICulture.Name we go for Parent.Name approch.
            if (string.IsNullOrEmpty(result))
            {
                // Parent lets regional cultures reuse a language entry, for example "de-AT" has
                // the parent "de" and so gets "Kachel". The invariant culture has an empty parent
                // name and lands on the "Tile" default.
                return CultureInfo.CurrentUICulture.Parent.Name switch
                {
                    "de" => "Kachel",
                    "zh-CN" => "磁贴",
                    "es" => "Mosaico",
                    "fr" => "Vignette",
                    "pt-BR" => "telha",
                    "ja" => "タイル",
                    "zh-TW" => "動態磚",
                    "zh-Hant" => "動態磚",
                    "zh-Hans" => "磁贴",
                    "zh" => "磁贴",
                    "ko" => "타일",
                    _ => "Tile",
                };
            }

            // Reached only when the exact culture name matched, so result is never empty here.
            return result;
        }
    }
}
