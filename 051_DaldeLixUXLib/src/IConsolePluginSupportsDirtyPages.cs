/*
 * Lets a plugin report unsaved changes, naming the page through ref, and save them.
 */
namespace DaldeLix.UXLib
{
    public interface IConsolePluginSupportsDirtyPages
    {
        bool IsPageDirty( ref string pageName );
        bool SaveDirtyPage();
    }
}
