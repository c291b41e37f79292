/*
 * Nav page that hosts panel plugins and lets each ConsolePanel enable, disable or hide the page's
 * Apply and Defaults buttons.
 */
using DaldeLix.Common;
using DaldeLix.UXLib.Console;

namespace DaldeLix.UXLib
{
    public interface IConsolePolicyPagePlugin : IConsoleNavPagePlugin, IAcceptsPanelPlugins
    {
        void EnableApplyButton( ConsolePanel panel, bool bEnabled );
        void EnableDefaultsButton( ConsolePanel panel, bool bEnabled );
        void HideApplyButton( ConsolePanel panel );
        void HideDefaultsButton( ConsolePanel panel );
    }
}
