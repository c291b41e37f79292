/*
 * Turns a request to show a page plug-in, given as an object, by id or as the home page, into one
 * navigation on the UI thread. Each public call goes through the dispatcher into Show. Show builds
 * a header model from the plug-in's optional frame and info-icon interfaces and hands it, with the
 * page, to the view navigation service. It then navigates the layout's frame, swaps the background
 * content and raises PageNavigated. Pages are cached per plug-in between calls, and the current
 * background owner is kept so its hidden and shown callbacks fire only on a change.
 */
namespace DaldeLix.UX.WPF
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Forms.Integration;
    using DaldeLix.Common;
    using DaldeLix.UX.WPF.FrameNavigation;
    using DaldeLix.UX.WPF.FrameNavigation.Interfaces;
    using DaldeLix.UX.WPF.Models;
    using Microsoft.Extensions.DependencyInjection;

    /// <summary>
    /// Shows the pages of the console's page plug-ins in the window layout's frame (on the UI thread). A page is
    /// created once per plug-in from its PageType, with the console's services as constructor arguments (a
    /// WinForms user control is hosted in a WindowsFormsHost). The home page is the home page plug-in, else the
    /// surrogate home page plug-in; after it, a page waiting in the home page prioritization queue is shown.
    /// </summary>
    internal sealed class ShowPluginManager : IShowPluginManager
    {
        private readonly IServiceProvider serviceProvider;
        private IWindowLayout windowLayout;
        private readonly IViewNavigationService viewNavigationService;
        private readonly ITakeoverViewNavigationService takeoverViewNavigationService;
        private readonly IHomePagePluginPrioritizationInternal homePagePrioritization;
        private readonly IDispatcherWrapper dispatcher;
        private readonly ILog log;
        /// <summary>
        /// Keyed by plug-in instance, so a plug-in's page is built once and reused on later visits,
        /// keeping its state when the user navigates away; only Dispose empties it.
        /// </summary>
        private readonly Dictionary<IConsolePagePlugin, FrameworkElement> pages = new Dictionary<IConsolePagePlugin, FrameworkElement>();
        /// <summary>
        /// The plug-in whose background content is shown now, or null; SetBackground compares
        /// against it so that revisiting the same plug-in does not recreate the background.
        /// </summary>
        private ISetsBackgroundContent backgroundOwner;

        public ShowPluginManager(
            IServiceProvider serviceProvider,
            IViewNavigationService viewNavigationService,
            ITakeoverViewNavigationService takeoverViewNavigationService,
            IHomePagePluginPrioritizationInternal homePagePrioritization,
            IDispatcherWrapper dispatcher,
            ILogFactory logFactory)
        {
            this.serviceProvider = serviceProvider;
            this.viewNavigationService = viewNavigationService;
            this.takeoverViewNavigationService = takeoverViewNavigationService;
            this.homePagePrioritization = homePagePrioritization;
            this.dispatcher = dispatcher;
            log = logFactory.CreateLogger("ShowPlugin", typeof(ShowPluginManager));
        }

        public event EventHandler<PageNavigatedEventArgs> PageNavigated;

        /// <summary>
        /// Looked up on each access, not stored; callers use ?. so a null result makes
        /// ShowPluginById and ShowHomePage log and return false instead of throwing.
        /// </summary>
        private IPluginManager PluginManager => serviceProvider.GetService<IPluginManager>();

        /// <summary>
        /// The window layout holds WPF elements, so it is created on first use, which is always on the UI thread
        /// (inside the dispatcher calls below), not when a plug-in asks for the console while the plug-ins load.
        /// </summary>
        private IWindowLayout WindowLayout => windowLayout ?? (windowLayout = serviceProvider.GetService<IWindowLayout>());

        public void ShowPlugin(IConsolePagePlugin plugin) => ShowPlugin(plugin, null);

        public bool ShowPlugin(IConsolePagePlugin plugin, string pluginParameter)
        {
            // A null plug-in returns false without going through the dispatcher.
            if (plugin == null)
            {
                return false;
            }

            bool shown = false;
            // shown is read right after Invoke, so the call must run the lambda before it returns
            // for the result to be Show's.
            dispatcher.Invoke(() => shown = Show(plugin, pluginParameter, false));
            return shown;
        }

        public void ShowPluginById(string id) => ShowPluginById(id, null);

        public bool ShowPluginById(string id, string pluginParameter)
        {
            // An id that is unknown, or that belongs to a plug-in without a page interface, falls
            // through to the warning and returns false.
            if (PluginManager?.FindPluginById(id) is IConsolePagePlugin plugin)
            {
                return ShowPlugin(plugin, pluginParameter);
            }

            log?.Warning($"no page plug-in {id} to show");
            return false;
        }

        public void ShowHomePage() => ShowHomePage(null);

        public bool ShowHomePage(string pluginParameter)
        {
            // The cast gives both lookups a common type, so ?? takes the real home page first and
            // uses the surrogate only when none is loaded.
            var home = (IConsolePagePlugin)PluginManager?.FindPluginByType<IConsoleHomePagePlugin>()
                       ?? PluginManager?.FindPluginByType<ISurrogateHomePagePlugin>();
            if (home == null)
            {
                log?.Error("no home page plug-in is loaded");
                return false;
            }

            bool shown = false;
            dispatcher.Invoke(() =>
            {
                // The surrogate is told it stands in even when Show returned false.
                shown = Show(home, pluginParameter, true);
                (home as ISurrogateHomePagePlugin)?.OnSurrogateHomePage();
            });

            // A page asked for at start or by another start comes right after the home page.
            var next = homePagePrioritization.Dequeue();
            // The queued page is shown even if the home page failed, and only one entry is taken
            // per call; its result does not change the value returned.
            if (next != null)
            {
                ShowPlugin(next.Plugin, next.Parameter);
            }

            return shown;
        }

        public bool GoBack()
        {
            bool done = false;
            dispatcher.Invoke(() =>
            {
                // A missing layout or frame and an empty history are handled alike: nothing
                // changes and false is returned.
                var frame = WindowLayout?.Frame;
                if (frame != null && frame.CanGoBack)
                {
                    frame.GoBack();
                    done = true;
                }
            });
            return done;
        }

        public bool GoForward()
        {
            bool done = false;
            dispatcher.Invoke(() =>
            {
                var frame = WindowLayout?.Frame;
                if (frame != null && frame.CanGoForward)
                {
                    frame.GoForward();
                    done = true;
                }
            });
            return done;
        }

        public bool HideTakeoverPlugin()
        {
            // Returns true without checking whether a takeover was open.
            takeoverViewNavigationService.CloseTakeover();
            return true;
        }

        public void Dispose()
        {
            // Only drops the cached pages; the background owner is left as it is.
            pages.Clear();
        }

        private bool Show(IConsolePagePlugin plugin, string pluginParameter, bool isHomePage)
        {
            try
            {
                // A failure here or in any later step is caught below, logged and turned into
                // false, so callers never see the exception.
                var page = GetPage(plugin);
                var header = new PageHeaderModel(plugin.HeaderText);
                // Custom header content and the info icon appear only when the plug-in implements
                // the interface and supplies a non-null value.
                if (plugin is IConsoleFramePlugin framePlugin && framePlugin.CustomContent != null)
                {
                    header.CustomContent = framePlugin.CustomContent;
                    header.CustomContentVisible = true;
                }

                if (plugin is IConsoleInfoIconPlugin infoPlugin && infoPlugin.IconClickCommand != null)
                {
                    header.InfoIconClickCommand = infoPlugin.IconClickCommand;
                    header.InfoIconNarration = infoPlugin.IconNarration;
                    header.InfoIconVisible = true;
                }

                var info = new PluginViewInfo(page, header);
                if (isHomePage)
                {
                    viewNavigationService.NavigateToHomePage(info);
                }
                else
                {
                    viewNavigationService.NavigateForwardToPage(info);
                }

                // The navigation service is told first, then the frame navigates with the
                // plug-in's parameter as navigation state; the background and the event follow
                // only if both steps succeed.
                WindowLayout?.Frame?.Navigate(page, pluginParameter);
                // A plug-in without background content passes null, which hides the previous
                // owner's background.
                SetBackground(plugin as ISetsBackgroundContent);
                PageNavigated?.Invoke(this, new PageNavigatedEventArgs(plugin.HeaderText, isHomePage));
                return true;
            }
            catch (Exception ex)
            {
                log?.Error(ex, $"showing the page of {plugin} failed");
                return false;
            }
        }

        private FrameworkElement GetPage(IConsolePagePlugin plugin)
        {
            if (!pages.TryGetValue(plugin, out var page))
            {
                // The page constructor's parameters are filled from the service provider.
                var content = ActivatorUtilities.CreateInstance(serviceProvider, plugin.PageType);
                // Anything that is not a WPF element is cast to a WinForms control and wrapped; a
                // type that is neither throws InvalidCastException here, which Show catches.
                page = content as FrameworkElement
                       ?? new WindowsFormsHost { Child = (System.Windows.Forms.Control)content };
                pages[plugin] = page;
            }

            return page;
        }

        private void SetBackground(ISetsBackgroundContent owner)
        {
            // The same owner again, including null after null, means nothing is hidden, recreated
            // or reshown.
            if (owner == backgroundOwner)
            {
                return;
            }

            // The old owner is told before the content is replaced and the new one only
            // afterwards, so the callbacks bracket what is visible.
            backgroundOwner?.BackgroundContentHidden();
            backgroundOwner = owner;
            if (WindowLayout?.BackgroundContent != null)
            {
                // A new background instance is created on every owner change; unlike pages, it is
                // not cached.
                WindowLayout.BackgroundContent.Content = owner?.BackgroundContent == null ? null : ActivatorUtilities.CreateInstance(serviceProvider, owner.BackgroundContent);
            }

            owner?.BackgroundContentShown();
        }
    }
}
