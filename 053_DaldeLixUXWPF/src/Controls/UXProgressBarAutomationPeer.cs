#if !BEHAVIORS

using System.Globalization;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using DaldeLix.UX.WPF.ResourceManager;

namespace DaldeLix.UX.WPF.Controls
{
    /// <summary>
    /// Exposes the UXProgressBar control to UI Automation.
    /// </summary>
    public class UXProgressBarAutomationPeer : UserControlAutomationPeer
    {
        /// <summary>
        /// Initializes a new instance of the UXProgressBarAutomationPeer class.
        /// </summary>
        /// <param name="owner">Passes the UserControl owner to the UserControlAutomationPeer Constructor.</param>
        public UXProgressBarAutomationPeer(UserControl owner)
            : base(owner)
        {
        }

        /// <summary>
        /// To get a localized string of the control type.
        /// </summary>
        /// <returns>a resource string for the specific UI culture or the control name.</returns>
        protected override string GetLocalizedControlTypeCore()
        {
            string localizedStringforControl;
            UxLocalizationManager uxLocalisedManager = UxLocalizationManager.Instance;
            if (uxLocalisedManager != null && uxLocalisedManager.ResourceManager != null)
            {
                try
                {
                    var locString = UxLocalizationManager.Instance.ResourceManager.GetString("UXProgressBar");
                    if (locString != null)
                    {
                        return locString;
                    }
                }
                catch
                {
                    // Exception is not handled as fall back mechanism is added
                }
            }

         localizedStringforControl = CultureInfo.CurrentUICulture.Name switch
        {
            "de" => "Statusanzeige",       // German
            "zh-CN" => "进度条",      // Simplified Chinese (China)
            "es" => "Barra de progreso", // Spanish
            "fr" => "Barre de progression", // French
            "pt-BR" => "Barra de progresso", // Portuguese (Brazil)
            "ko" => "진행률 표시줄",    // Korean
            "ja" => "進捗バー", // Japanese
            "zh-TW" => "進度列", // Traditional Chinese (Taiwan)
            "zh" => "进度条", // Generic Chinese
            "zh-Hans" => "进度条", // Simplified Chinese
            "zh-Hant" => "進度列", // Traditional Chinese
            _ => string.Empty
                };

            if (!string.IsNullOrEmpty(localizedStringforControl))
            {
                return localizedStringforControl;
            }

            // Parent culture fallback
            var parentCulture = CultureInfo.CurrentUICulture.Parent.Name;
            return parentCulture switch
            {
                "de" => "Statusanzeige",       // German
                "zh-CN" => "进度条",      // Simplified Chinese (China)
                "es" => "Barra de progreso", // Spanish
                "fr" => "Barre de progression", // French
                "pt-BR" => "Barra de progresso", // Portuguese (Brazil)
                "ko" => "진행률 표시줄",    // Korean
                "ja" => "進捗バー", // Japanese
                "zh-TW" => "進度列", // Traditional Chinese (Taiwan)
                "zh" => "进度条", // Generic Chinese
                "zh-Hans" => "进度条", // Simplified Chinese
                "zh-Hant" => "進度列", // Traditional Chinese                    
                _ => "Progress Bar",
            };
        }
    }
}

#endif
