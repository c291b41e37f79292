/*
 * Supplies the localized control-type name that UI Automation reports for UXLink, whose
 * OnCreateAutomationPeer creates this peer. GetLocalizedControlTypeCore first asks the shared
 * localization manager's resource manager for a "UXLinkType" string. If that lookup is
 * unavailable, returns null or throws, it falls back to a built-in table keyed by the current UI
 * culture's name. If that name is not listed, it uses the parent culture's name, and otherwise
 * ends at "Link".
 */
using DaldeLix.UX.WPF.ResourceManager;

using System;
using System.Globalization;
using System.Windows.Automation.Peers;

namespace DaldeLix.UX.WPF.Controls
{
    /// <summary>
    /// Control Automation Peer for UX Link.
    /// Inherits FrameworkElementAutomationPeer, it is a common AutomationPeer for all controls derived from FrameworkElement.
    /// </summary>
    public class UxLinkControlAutomationPeer : FrameworkElementAutomationPeer
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UxLinkControlAutomationPeer" /> class.
        /// Constructor of the class.
        /// </summary>
        /// <param name="owner">Reference to the parent WPF Control.</param>
        public UxLinkControlAutomationPeer(System.Windows.FrameworkElement owner)
            : base(owner)
        {
        }

        /// <summary>
        /// Return a localized name for the associated control owner.
        /// For example given a Button control returns "Button".
        /// </summary>
        /// <returns>Return a localized name for the associated control owner.</returns>
        protected override string GetLocalizedControlTypeCore()
        {
            // Left empty by the first switch only for culture names it does not list, which is the
            // signal to try the parent culture.
            string returnValue;
            var localizationManager = UxLocalizationManager.Instance;
            // The instance or its resource manager may be absent; then the resource lookup is
            // skipped and the culture tables decide the name.
            if (localizationManager != null && localizationManager.ResourceManager != null)
            {
                // Any exception from the resource lookup is swallowed, so the automation client
                // still gets a name from the tables below.
                try
                {
                    string linkType = UxLocalizationManager.Instance.ResourceManager.GetString("UXLinkType");

                    // Only null falls through to the tables; an empty string from the resources is
                    // returned as the name.
                    if (linkType != null)
                    {
                        return linkType;
                    }
                }
                catch (Exception)
                {
                }
            }

            // Matches the full culture name exactly: "de" is listed, but "de-DE" is not and lands
            // in default with an empty string.
            switch (CultureInfo.CurrentUICulture.Name)
            {
                case "de":
                    returnValue = string.Intern("Verknüpfung");
                    break;
                case "zh-CN":
                    returnValue = string.Intern("链接");
                    break;
                case "es":
                    returnValue = string.Intern("Enlace");
                    break;
                case "fr":
                    returnValue = string.Intern("Lien");
                    break;
                case "pt-BR":
                    returnValue = string.Intern("Link");
                    break;
                case "ja":
                    returnValue = string.Intern("リンク");
                    break;
                case "zh-TW":
                    returnValue = string.Intern("連結");
                    break;
                case "zh-Hant":
                    returnValue = string.Intern("連結");
                    break;
                case "zh-Hans":
                    returnValue = string.Intern("链接");
                    break;
                case "zh":
                    returnValue = string.Intern("链接");
                    break;
                case "ko":
                    returnValue = string.Intern("링크");
                    break;
                default:
                    returnValue = string.Empty;
                    break;
            }

            // Worked case: under "de-DE" the first switch yields empty, so the parent culture "de"
            // is tried next.
            if (!string.IsNullOrEmpty(returnValue))
            {
                return returnValue;
            }

            // Same table applied to the parent culture. Parents not listed, including the
            // invariant culture with its empty name, reach the default branch.
            switch (CultureInfo.CurrentUICulture.Parent.Name)
            {
                case "de":
                    returnValue = string.Intern("Verknüpfung");
                    break;
                case "zh-CN":
                    returnValue = string.Intern("链接");
                    break;
                case "es":
                    returnValue = string.Intern("Enlace");
                    break;
                case "fr":
                    returnValue = string.Intern("Lien");
                    break;
                case "pt-BR":
                    returnValue = string.Intern("Link");
                    break;
                case "ja":
                    returnValue = string.Intern("リンク");
                    break;
                case "zh-TW":
                    returnValue = string.Intern("連結");
                    break;
                case "zh-Hant":
                    returnValue = string.Intern("連結");
                    break;
                case "zh-Hans":
                    returnValue = string.Intern("链接");
                    break;
                case "zh":
                    returnValue = string.Intern("链接");
                    break;
                case "ko":
                    returnValue = string.Intern("링크");
                    break;
                default:
                    // Unlike the first switch, the default here is non-empty, so this path never
                    // returns an empty string.
                    returnValue = string.Intern("Link");
                    break;
            }

            return returnValue;
        }
    }
}
