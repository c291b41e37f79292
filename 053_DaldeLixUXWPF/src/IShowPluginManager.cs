/*
 * Navigation contract for showing a plugin by instance or by id, or showing the home page. Each of
 * these has an overload that takes a parameter string and returns a bool. It also goes back and
 * forward, hides a takeover plugin and raises PageNavigated.
 */
namespace DaldeLix.UX.WPF
{
    using System;
    using DaldeLix.UX.WPF.Dialogs.WPF;

    public interface IShowPluginManager : IDisposable
    {
        void ShowPlugin(IConsolePagePlugin plugin);

        bool ShowPlugin(IConsolePagePlugin plugin, string pluginParameter);

        void ShowPluginById(string id);

        bool ShowPluginById(string id, string pluginParameter);

        void ShowHomePage();

        bool ShowHomePage(string pluginParameter);

        bool GoBack();

        bool GoForward();

        bool HideTakeoverPlugin();

        event EventHandler<PageNavigatedEventArgs>? PageNavigated;
    }
}
