/*
 * Reports unsaved page state, returning the page name by ref, and saves that page.
 */
namespace DaldeLix.UX.WPF
{
    internal interface IConsolePluginSupportsDirtyPages
    {
        bool IsPageDirty(ref string pageName);

        bool SaveDirtyPage();
    }
}
