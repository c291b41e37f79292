/*
 * Serves as the Console application's main window. It builds itself from subsystems supplied by a
 * form builder, chooses a starting page from the command-line arguments once the window has
 * loaded, and shows plug-in pages on request from other processes that send WM_COPYDATA messages.
 * At startup the Loaded handler parses the arguments on a worker thread through
 * PluginParameterParser, queues any requested plug-in for home page prioritization, shows the home
 * page on the UI thread and then records a launch type. For incoming messages, WndProc passes them
 * to OnCopyDataMessage, which validates the payload through UnpackCdsParameter and its Process*
 * helpers, tries to show the page and queues the plug-in if it was not displayed. On closing,
 * plug-ins that can cancel are asked first, then plug-ins with dirty pages, and the user is
 * prompted to save.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using System.Windows;
using DaldeLix.Common;
using DaldeLix.UX.WPF.Console.LaunchTypes;
using Microsoft;

namespace DaldeLix.UX.WPF.Console
{
    /// <summary>
    /// The Console application's primary window.
    /// </summary>
    public class ConsoleWindow : Controls.UXWindow
    {
        /// <summary>
        /// Passed to the log factory as the subsystem name of this window's logger.
        /// </summary>
        private const string subSystemName = "Console";

        /// <summary>
        /// Command enumaration for WM_COPYDATA message to do show plugin form
        /// </summary>
        public enum SendMessageCommands
        {
            /// <summary>
            /// Command to show the plugins.
            /// </summary>
            ShowPlugin = 1,
            /// <summary>
            /// Command to show a plug-in with a certain parameter.
            /// </summary>
            ShowPluginAndParameter = 2,
        }

        /// <summary>
        /// WM_COPYDATA definition
        /// </summary>
        private const int WM_COPYDATA = 0x0004A;

        /// <summary>
        /// WM_QUERYENDSESSION definition
        /// </summary>
        private const int WM_QUERYENDSESSION = 0x0011;

        /// <summary>
        /// pluginChooser instance
        /// </summary>
        private readonly IShowPluginManager showPluginManager;

        /// <summary>
        /// plugin manager instance
        /// </summary>
        private readonly IPluginManager pluginManager;

        /// <summary>
        /// Supplies the title texts, the product name used in the save prompt, the default
        /// prioritization priority and the flag that turns on page titles in the window title.
        /// </summary>
        private readonly IConsoleConfig consoleConfig;

        /// <summary>
        /// ILog instance
        /// </summary>
        private readonly ILog Log;

        /// <summary>
        /// IHomePagePluginPrioritization instance
        /// </summary>
        private readonly IHomePagePluginPrioritization homePagePluginPrioritization;

        /// <summary>
        /// IConsoleLaunchInfoInternal instance
        /// </summary>
        private readonly IConsoleLaunchInfoInternal consoleLaunchInfo;

        /// <summary>
        /// The first page to show at startup.
        /// </summary>
        private IConsolePagePlugin firstPage;

        /// <summary>
        /// The parameter for the first page.
        /// </summary>
        private string firstPageParameter;

        /// <summary>
        /// The priority for the first page.
        /// </summary>
        private string firstPagePriority;

        /// <summary>
        /// General flag to indicate if closing is allowed or the application should go to the background.
        /// </summary>
        private bool allowClose;

        /// <summary>
        /// Construct the main window of the application.
        /// </summary>
        public ConsoleWindow(IFormBuilderBase formBuilder, string[] args = null)
        {
            // Fails before any subsystem is looked up, so every field below is resolved from a
            // non-null builder.
            Requires.NotNull(formBuilder, "formBuilder");

            // Most of these subsystems are later dereferenced without a null check, while Log and
            // homePagePluginPrioritization are only used through null-conditional calls.
            showPluginManager = formBuilder.GetSubsystem<IShowPluginManager>();
            pluginManager = formBuilder.GetSubsystem<IPluginManager>();
            consoleConfig = formBuilder.GetSubsystem<IConsoleConfig>();
            var logFactory = formBuilder.GetSubsystem<ILogFactory>();
            // The logger is created once here and shared by every method of the window, including
            // those that run on the startup worker thread.
            Log = logFactory.CreateLogger(subSystemName, typeof(ConsoleWindow));
            IWindowLayout uiLayoutImpl = formBuilder.GetSubsystem<IWindowLayout>();
            IThreadPoolMonitor _threadPoolMonitor = formBuilder.GetSubsystem<IThreadPoolMonitor>();
            homePagePluginPrioritization = formBuilder.GetSubsystem<IHomePagePluginPrioritization>();
            consoleLaunchInfo = formBuilder.GetSubsystem<IConsoleLaunchInfoInternal>();

            // The window shows the layout subsystem's content tree rather than XAML content of its
            // own.
            Content = uiLayoutImpl.Content;
            MinWidth = ConsoleWindowConstants.ConsoleWindowMinWidth;
            MinHeight = ConsoleWindowConstants.ConsoleWindowMinHeight;

            // WindowText wins when it is non-empty, otherwise HeaderText is used;
            // ShowPluginManager_PageNavigated rebuilds the title with the same rule.
            Title = string.IsNullOrEmpty(consoleConfig.WindowText) ? consoleConfig.HeaderText : consoleConfig.WindowText;

            // OnClosing minimizes and cancels only while this is false; the shown code sets it to
            // true here and again on WM_QUERYENDSESSION.
            this.allowClose = true;

            // Kept for the Loaded handler; may be null, which PluginParameterParser turns into an
            // empty argument set.
            StartupArgs = args;
            Loaded += ConsoleWindow_Loaded;
            // Keeps the window title in step with page navigation for the life of the window.
            showPluginManager.PageNavigated += ShowPluginManager_PageNavigated;
        }

        /// <summary>
        /// Occurs after the main window handle has been created.
        /// </summary>
        private void ConsoleWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Detaching first makes the startup work run only once, even if WPF raises Loaded
            // again later.
            Loaded -= ConsoleWindow_Loaded;

            // Argument parsing and plug-in lookup run off the UI thread. firstPage,
            // firstPageParameter and firstPagePriority are written on this worker thread and read
            // later by UpdateConsoleLaunchInfo on the same thread.
            Task.Run(() =>
            {
                // Get LORVENIA.UX.WPF.Console.exe startup args
                Dictionary<string, string> startingPluginArgs = PluginParameterParser.ParsePluginArguments(StartupArgs, Log);

                // Without a StartingPlugin entry nothing is queued, and the home page is shown
                // with its usual content.
                if (startingPluginArgs?.ContainsKey(ConsoleWindowConstants.StartingPlugin) == true)
                {
                    // The as-cast yields null for an unknown id or a plug-in that is not a page
                    // plug-in; that skips the queueing below and makes UpdateConsoleLaunchInfo
                    // treat the start as a home-page launch.
                    firstPage = pluginManager.FindPluginById(startingPluginArgs[ConsoleWindowConstants.StartingPlugin]) as IConsolePagePlugin;

                    if (startingPluginArgs.ContainsKey(ConsoleWindowConstants.StartingPluginParameter))
                    {
                        firstPageParameter = startingPluginArgs[ConsoleWindowConstants.StartingPluginParameter];
                        Log?.Trace($"firstPageParameter= {firstPageParameter}");
                    }

                    if (startingPluginArgs.ContainsKey(ConsoleWindowConstants.StartingPluginPriority))
                    {
                        firstPagePriority = startingPluginArgs[ConsoleWindowConstants.StartingPluginPriority];
                        Log?.Trace($"firstPagePriority= {firstPagePriority}");
                    }

                    // Priority starts at the configured default. For example "5" gives 5, an empty
                    // or blank value keeps the default, and "high" is logged and reset to the
                    // default.
                    int pluginPriority = consoleConfig.DefaultHomePagePluginPrioritizationPriority;
                    
                    if (!string.IsNullOrWhiteSpace(firstPagePriority) && !int.TryParse(firstPagePriority, out pluginPriority))
                    {
                        Log?.Error($"firstPagePriority value is not integer -- {firstPagePriority}");
                        // int.TryParse writes 0 on failure, so the default has to be restored
                        // explicitly.
                        pluginPriority = consoleConfig.DefaultHomePagePluginPrioritizationPriority;
                    }

                    // Add the first page to the Prioritization list
                    Log?.Info($"Adding plugin to AddPluginToHomePagePluginPrioritization");

                    if (firstPage != null)
                    {
                        AddPluginToHomePagePluginPrioritization(firstPage, firstPageParameter, pluginPriority);
                    }
                };

                // Invoke blocks the worker until the home page is shown on the UI thread, so the
                // queued first page is already in the prioritization queue when ShowHomePage runs,
                // and the launch info is updated afterwards.
                Dispatcher.Invoke(() => showPluginManager.ShowHomePage());
                UpdateConsoleLaunchInfo();
             });
        }

        /// <summary>
        /// Wraps the plug-in and its parameter in a PrioritizedShowPlugin and enqueues it with the
        /// given priority; a null plug-in is logged and dropped. It is used at startup and when a
        /// WM_COPYDATA request could not be displayed at once.
        /// </summary>
        private void AddPluginToHomePagePluginPrioritization(IConsolePagePlugin plugin, string strPageParameter, int pluginPriority)
        {
            if (plugin != null)
            {
                Log?.Info($"{plugin} is added to Prioritization Queue");
                var prioritizedResult = new PrioritizedShowPlugin(plugin, strPageParameter);

                // If no prioritization subsystem was resolved, the request is silently dropped.
                homePagePluginPrioritization?.Enqueue(prioritizedResult, pluginPriority);
            }
            else
            {
                Log?.Error($"$ Plugin value is empty ");
            }
        }

        /// <summary>
        /// Perform the window creation operation.
        /// </summary>
        protected override void OnInitialized(EventArgs e)
        {
            // Set before base.OnInitialized so the centering is in place before the window is
            // first positioned.
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            base.OnInitialized(e);
        }

        /// <summary>
        /// Called when the window is closing.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            // The order is: minimize instead of closing while closing is not allowed; otherwise,
            // unless an earlier handler already cancelled, let plug-ins veto first and only then
            // check for unsaved pages. A veto means the user never sees the save prompt.
            if (allowClose == false)
            {
                WindowState = WindowState.Minimized;
                e.Cancel = true;
            }
            else if (e.Cancel == false)
            {
                if (ShouldCancelClose())
                {
                    e.Cancel = true;
                }
                else if (CheckForDirty() == false)
                {
                    e.Cancel = true;
                }
            }

            // The base is called in every case, so Closing subscribers see the final Cancel value.
            base.OnClosing(e);
        }

        /// <summary>
        /// Method to call cancel close operations on plugins
        /// </summary>
        /// <returns></returns>
        private bool ShouldCancelClose()
        {
            // OfType drops results that do not actually implement IConsolePluginCanCancel.
            var cancelClosePlugins = pluginManager.FindPluginsByType(typeof(IConsolePluginCanCancel), PluginResolution.ByInterface).OfType<IConsolePluginCanCancel>().ToList();

            if (cancelClosePlugins == null)
            {
                Log?.Trace($"{nameof(ShouldCancelClose)} - cancelClosePlugins was null");
                return false;
            }

            if (!cancelClosePlugins.Any())
            {
                Log?.Trace($"{nameof(ShouldCancelClose)} - cancelClosePlugins was empty");
                return false;
            }

            bool retVal = false;
            // One CancelOperationApplicationClose instance is passed to each plug-in that is
            // asked.
            CancelOperationApplicationClose cancelOperationApplicationClose = new CancelOperationApplicationClose();
            // The loop stops at the first plug-in that asks to cancel, and later plug-ins are not
            // consulted. A plug-in that throws is logged and counts as not cancelling, so the loop
            // moves on to the next one.
            foreach (var plugin in cancelClosePlugins)
            {
                try
                {
                    if (plugin == null)
                    {
                        continue;
                    }

                    if (plugin.ShouldCancelOperation(cancelOperationApplicationClose))
                    {
                        retVal = true;

                        // The plug-in info is used only to name the vetoing plug-in in the log.
                        var pluginInfo = pluginManager.GetPluginInfo(plugin);

                        if (pluginInfo != null)
                        {
                            Log?.Info($"{nameof(ShouldCancelClose)} - Canceling close requested by Name={pluginInfo.Name}, Id={pluginInfo.Id}, Version={pluginInfo.Version}");
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log?.Error(ex, $"{nameof(ShouldCancelClose)} - Exception asking plugin {nameof(IConsolePluginCanCancel.ShouldCancelOperation)}. Plugin = {plugin}");
                }

                if (retVal)
                {
                    break;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Show a message box with the given text, caption and buttons.
        /// </summary>
        private static MessageBoxResult ShowMessageBox(string text, string caption, MessageBoxButton buttons)
        {
            return MessageBox.Show(text, caption, buttons);
        }

        /// <summary>
        /// Get or set the command line arguments.
        /// </summary>
        private string[] StartupArgs
        {
            get;
            set;
        }

        /// <summary>
        /// Check for editable pages with unsaved changes.
        /// </summary>
        /// <returns>false if the operation has been canceled.</returns>
        private bool CheckForDirty()
        {
            // Returns true when closing may go on. nDirty counts every dirty plug-in, while the
            // list holds only non-empty titles. For example, one dirty plug-in titled "Orders" and
            // one untitled one give nDirty 2 and list only "Orders"; with only untitled dirty
            // plug-ins the prompt appears without a list.
            var retVal = true;

            var nDirty = 0;
            var unsavedPages = CheckForDirtyPages(ref nDirty);
            if (nDirty != 0)
            {
                StringBuilder builder = new StringBuilder();

                if (unsavedPages.Count > 0)
                {
                    builder.AppendLine(Console.Resources.strAppFrameworkUnsavedPagesBegin);
                    builder.AppendLine();
                    foreach (var page in unsavedPages)
                    {
                        builder.AppendLine(page);
                    }
                    builder.AppendLine();
                }
                builder.AppendLine(string.Format(Console.Resources.strAppFrameworkSaveChangesPrompt, consoleConfig.ProductDisplayName));

                // A minimized window is restored before the prompt so it is not hidden behind the
                // minimized window.
                if (WindowState == WindowState.Minimized)
                {
                    WindowState = WindowState.Normal;
                }


                // Yes saves all dirty pages and closes only if every save succeeds; No leaves
                // retVal true, so the window closes and changes are discarded; Cancel stops the
                // close.
                var result = ShowMessageBox(builder.ToString(), consoleConfig.ProductDisplayName, MessageBoxButton.YesNoCancel);

                // Cancel the window close operation?
                if (result == MessageBoxResult.Cancel)
                {
                    // yes, cancel!!!
                    retVal = false;
                }

                // Save all dirty pages?
                else if (result == MessageBoxResult.Yes)
                {
                    // Save all dirty pages and abort closing the main window if the operation is unsuccessful.
                    if (SaveDirtyPages() == false)
                    {
                        retVal = false;
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Return a string with the dirty pages listed
        /// </summary>
        /// <param name="nDirty"></param>
        /// <returns></returns>
        private List<string> CheckForDirtyPages(ref int nDirty)
        {
            // A plug-in whose IsPageDirty throws is logged at debug level and treated as clean, so
            // it neither counts toward nDirty nor adds a title.
            var dirtyPages = new List<string>();
            var plugins = pluginManager.FindPluginsByType(typeof(IConsolePluginSupportsDirtyPages), PluginResolution.ByInterface);
            foreach (var plugin in plugins)
            {
                var sdPages = (IConsolePluginSupportsDirtyPages)plugin;

                var pageTitle = string.Empty;
                try
                {
                    // IsPageDirty reports the page title through the ref argument.
                    if (sdPages.IsPageDirty(ref pageTitle))
                    {
                        ++nDirty;
                        if (pageTitle.Length > 0)
                        {
                            dirtyPages.Add(pageTitle);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log?.Debug("Exception in IsPageDirty for {0} - {1}", plugin.ToString(), ex);
                }
            }

            return dirtyPages;
        }

        /// <summary>
        /// Call each loaded plugin to save dirty pages if needed.
        /// </summary>
        /// <returns></returns>
        private bool SaveDirtyPages()
        {
            // Each plug-in is asked again whether it is dirty instead of reusing the earlier list.
            // The loop stops at the first failed save, so plug-ins already saved stay saved and
            // later ones are not saved.
            var plugins = pluginManager.FindPluginsByType(typeof(IConsolePluginSupportsDirtyPages), PluginResolution.ByInterface);
            foreach (var plugin in plugins)
            {
                var sdPlugin = plugin as IConsolePluginSupportsDirtyPages;
                if (sdPlugin != null)
                {
                    var pageTitle = string.Empty;
                    try
                    {
                        if (sdPlugin.IsPageDirty(ref pageTitle))
                        {
                            if (sdPlugin.SaveDirtyPage() == false)
                            {
                                return false;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception while saving is logged and treated as a failed save, so
                        // closing stops.
                        Log?.Debug("Exception in SaveDirtyPages for {0} - {1}", plugin.ToString(), ex);
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Handles the page navigated event of the sub-plugin mgr
        /// </summary>
        /// <param name="sender">Source object</param>
        /// <param name="e">page navigated event arguments.</param>
        private void ShowPluginManager_PageNavigated(object sender, EventArgs e)
        {
            // Title updates happen only when the enhanced window title setting is enabled.
            if (!consoleConfig.IsEnabledEnhancedWindowTitle)
            {
                return;
            }

            // The as-cast result is used without a null check, so this handler relies on
            // PageNavigated always supplying PageNavigatedEventArgs.
            PageNavigatedEventArgs pageNav = e as PageNavigatedEventArgs;
            // The title is rebuilt from the base text on each navigation so suffixes do not pile
            // up. For example, base "Console" and page "Orders" give "Console - Orders", while a
            // home page or an empty page title gives just "Console".
            string title = string.IsNullOrEmpty(consoleConfig.WindowText) ? consoleConfig.HeaderText : consoleConfig.WindowText;
            if (!pageNav.IsHomePagePlugin && !string.IsNullOrEmpty(pageNav.PageTitle))
            {
                title += " - " + pageNav.PageTitle;
            }

            this.Title = title;
        }

        /// <summary>
        /// Method to update Console Launch Type.
        /// </summary>
        private void UpdateConsoleLaunchInfo()
        {
            // The plug-in id comes from firstPage when startup named one; otherwise it comes from
            // the home page plug-in, and failing that from the surrogate home page plug-in. An
            // empty id is logged and nothing is recorded.
            var pluginId = string.Empty;

            if (firstPage == null)
            {
                pluginId = this.GetPluginIdByType(typeof(IConsoleHomePagePlugin));

                if (string.IsNullOrEmpty(pluginId))
                {
                    pluginId = this.GetPluginIdByType(typeof(ISurrogateHomePagePlugin));
                }
            }
            else
            {
                pluginId = this.pluginManager.GetPluginInfo(firstPage).Id;
            }

            if (string.IsNullOrWhiteSpace(pluginId))
            {
                Log?.Warning($"{nameof(UpdateConsoleLaunchInfo)} failed since pluginId is empty.");
                return;
            }

            // The BaseConsoleLaunchType constructor rejects Guid.Empty.
            var parsedPluginId = new Guid(pluginId);
            // The cast gives both branches of the conditional a common type. A start with a named
            // plug-in records NewWindowLaunchType, and any other start records
            // HomePageConsoleLaunchType.
            var launchType = firstPage != null ? (BaseConsoleLaunchType)new NewWindowLaunchType(parsedPluginId) : new HomePageConsoleLaunchType(parsedPluginId);

            consoleLaunchInfo.UpdateConsoleLaunchType(launchType, Log);

            Log?.Info("Console Launch info is updated with pluginId : " + pluginId);
        }

        /// <summary>
        /// Method to get pluginId by plugin type interface.
        /// </summary>
        /// <param name="pluginType">plugin interface type.</param>
        /// <returns>plugin id.</returns>
        private string GetPluginIdByType(Type pluginType)
        {
            // Returns an empty string when no plug-in implements the type, when it is not a page
            // plug-in, or when it has no plug-in info.
            var pluginId = string.Empty;

            var consolePagePlugin = this.pluginManager.FindPluginByType(pluginType, PluginResolution.ByInterface) as IConsolePagePlugin;

            if (consolePagePlugin != null)
            {
                var pluginInfo = this.pluginManager.GetPluginInfo(consolePagePlugin);

                if (pluginInfo != null)
                {
                    pluginId = pluginInfo.Id;
                }
            }

            return pluginId;
        }

        /// <summary>
        /// Occurs when a WM_COPYDATA message is passed.
        /// </summary>
        protected virtual void OnCopyDataMessage(uint msg, WindowHelper.COPYDATASTRUCT copyDataStruct)
        {
            // msg here is the command carried in wParam, not the window message. The whole body is
            // inside a try, so failures are logged instead of reaching WndProc. Priority starts at
            // the configured default.
            try
            {
                var pluginId = string.Empty;
                var pluginParameterData = string.Empty;
                var pluginPriority = consoleConfig.DefaultHomePagePluginPrioritizationPriority;

                bool display = false;
                // Any other command matches no case, leaves pluginId empty and ends with the
                // warning below.
                switch (msg)
                {
                    // Command for UI handling only process WM_COPYDATA message.
                    case (uint)SendMessageCommands.ShowPlugin:
                        {
                            Log?.Trace("ShowPlugin");
                            // lpData is read as a null-terminated UTF-16 string, so senders must
                            // pass Unicode text.
                            pluginId = Marshal.PtrToStringUni(copyDataStruct.lpData);

                            Guid pluginIdGuid;
                            // Only a valid GUID is shown. The launch type is recorded as an
                            // existing-window launch whether or not the page was displayed.
                            if (Guid.TryParse(pluginId, out pluginIdGuid))
                            {
                                display = showPluginManager.ShowPluginById(pluginId, null);
                                consoleLaunchInfo.UpdateConsoleLaunchType(new ExistingWindowLaunchType(pluginIdGuid), Log);
                            }
                            else
                            {
                                Log?.Error($"{nameof(ConsoleWindow)} ShowPlugin {nameof(Guid.TryParse)} failed for {pluginId}.");
                            }

                            break;
                        }
                    // Command for UI handling only process WM_COPYDATA message.
                    case (uint)SendMessageCommands.ShowPluginAndParameter:
                        {
                            Log?.Trace("ShowPluginAndParameter");
                            string priority;
                            // The payload is JSON that UnpackCdsParameter validates entry by
                            // entry; the page is shown only when the payload passes.
                            if (this.UnpackCdsParameter(Marshal.PtrToStringUni(copyDataStruct.lpData), out pluginId, out priority, out pluginParameterData))
                            {
                                Log?.Trace($"{nameof(ConsoleWindow)} ShowPluginAndParameter message received for pluginId = {pluginId}, priority =  {priority}, pluginParameterData = {pluginParameterData}");
                                display = showPluginManager.ShowPluginById(pluginId, pluginParameterData);
                                // pluginId has already passed Guid.TryParse in
                                // ProcessStartingPluginData, so this conversion succeeds.
                                consoleLaunchInfo.UpdateConsoleLaunchType(new ExistingWindowLaunchType(new Guid(pluginId)), Log);

                                // The priority is needed only if the page was not displayed and
                                // gets queued below; a blank priority keeps the default.
                                if (!string.IsNullOrWhiteSpace(priority) && !int.TryParse(priority, out pluginPriority))
                                {
                                    Log?.Error("ShowPluginAndParameter PLUGIN_PARAMETER_DATA structure priority value is not an integer. Assigning default priority value");
                                    pluginPriority = consoleConfig.DefaultHomePagePluginPrioritizationPriority;
                                }
                            }
                            else
                            {
                                Log?.Error($"{nameof(ConsoleWindow)} ShowPluginAndParameter {nameof(UnpackCdsParameter)} failed.");
                            }

                            break;
                        }
                }

                // When a page could not be shown now, it is queued for home page prioritization
                // with its parameter and priority. For ShowPlugin, pluginId keeps the raw string
                // even when it is not a GUID, so such a string still reaches FindPluginById here.
                if (!display)
                {
                    if(!string.IsNullOrEmpty(pluginId))
                    {
                        Log?.Info($"Adding the {pluginId} to HomePagePluginPrioritization");
                        IConsolePagePlugin plugin = pluginManager.FindPluginById(pluginId) as IConsolePagePlugin;
                        AddPluginToHomePagePluginPrioritization(plugin, pluginParameterData, pluginPriority);
                    }
                    else
                    {
                        Log?.Warning($"{nameof(ConsoleWindow)} {nameof(OnCopyDataMessage)} - No pluginId provided to add to HomePagePluginPrioritization.");
                    }                  
                }
            }
            catch (Exception ex)
            {
                Log?.Error($"{nameof(ConsoleWindow)} {nameof(OnCopyDataMessage)} failed. {ex}");
            }
        }

        /// <summary>
        /// Unpacks the PLUGIN_CDS_DATA constructed by the 
        /// Protocol Handler and returns the pluginId and pluginParameterData.
        /// </summary>
        /// <param name="parameterData"></param>
        /// <param name="pluginId"></param>
        /// <param name="pluginParameterData"></param>
        /// <returns></returns>
        private bool UnpackCdsParameter(string parameterData, out string pluginId, out string priority, out string pluginParameterData)
        {
            // All out values start empty, so every failure return leaves them empty or holding
            // only the values accepted before the failing entry. The entries may come in any
            // order. A name that is not one of the three constants rejects the whole payload. A
            // repeated StartingPlugin or StartingPluginPriority entry overwrites the earlier one,
            // and a null entry list throws and is caught below.
            priority = string.Empty;
            pluginId = string.Empty;
            pluginParameterData = string.Empty;
            try
            {
                WindowHelper.PLUGIN_DATA pluginData = JsonSerializer.Deserialize<WindowHelper.PLUGIN_DATA>(parameterData);
                foreach (WindowHelper.PLUGIN_PARAMETER_DATA paramData in pluginData.PluginParameterData)
                {
                    switch (paramData.Name)
                    {
                        case ConsoleWindowConstants.StartingPlugin:
                            // ProcessStartingPluginData checks that Version is an integer and Data
                            // is a GUID.
                            if (!ProcessStartingPluginData(paramData))
                            {
                                Log?.Error("ConsoleWindow ShowPlugin Guid.TryParse failed for " + paramData.Data + ".");
                                return false;
                            }

                            pluginId = paramData.Data;
                            break;

                        case ConsoleWindowConstants.StartingPluginParameter:
                            if (!ProcessStartingPluginParameterData(paramData))
                            {
                                return false;
                            }

                            // Once a non-empty parameter has been extracted, a second
                            // StartingPluginParameter entry rejects the payload.
                            if (pluginParameterData.Length != 0)
                            {
                                Log?.Error("Console Window - UnpackCdsParameter PLUGIN_PARAMETER_DATA contains multiple StartingPluginParameter PLUGIN_PARAMETER_DATA structures. Processing aborted.");
                                return false;
                            }

                            // ExtractPluginParameter reads Data as a version 1
                            // StartingPluginParameterModel and returns its inner ParameterData, or
                            // an empty string if Data does not have that shape.
                            pluginParameterData = PluginParameterParser.ExtractPluginParameter(paramData.Data, Log);

                            break;

                        case ConsoleWindowConstants.StartingPluginPriority:

                            if (!ProcessStartingPluginPriorityData(paramData))
                            {
                                return false;
                            }

                            // The raw string is kept; ProcessStartingPluginPriorityData has
                            // already checked that it parses as an integer.
                            priority = paramData.Data;
                            break;

                        default:
                            Log?.Error("Console Window - UnpackCdsParameter PLUGIN_PARAMETER_DATA contained an invalid paramData.Name");
                            return false;
                    }
                }

                // Ensure we have pluginId (StartingPlugin) with the StartingPluginParameter being optional
                if (string.IsNullOrWhiteSpace(pluginId))
                {
                    Log?.Error("Console Window - UnpackCdsParameter PLUGIN_PARAMETER_DATA contained no pluginId");
                    return false;
                }
            }
            catch (Exception ex)
            {
                Log?.Error($"Console Window - UnpackCdsParameter PLUGIN_PARAMETER_DATA failed -- {ex}");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Verify the StartPlugin structures data is valid
        /// </summary>
        private bool ProcessStartingPluginData(WindowHelper.PLUGIN_PARAMETER_DATA paramData)
        {
            if (paramData.Name != ConsoleWindowConstants.StartingPlugin)
            {
                Log?.Error($"{ConsoleWindowConstants.StartingPlugin} PLUGIN_PARAMETER_DATA structure name value is not {ConsoleWindowConstants.StartingPlugin}. Name provided is {paramData.Name}. Processing aborted.");
                return false;
            }
            int Version;
            // The version only has to parse as an integer; its value is not compared with
            // anything.
            if (!int.TryParse(paramData.Version, out Version))
            {
                Log?.Error($"{ConsoleWindowConstants.StartingPlugin} PLUGIN_PARAMETER_DATA structure version value is not an integer. Version value provided is {paramData.Version}. Processing aborted.");
                return false;
            }
            Guid pluginId;
            if (!Guid.TryParse(paramData.Data, out pluginId))
            {
                Log?.Error($"{ConsoleWindowConstants.StartingPlugin} PLUGIN_PARAMETER_DATA structure pluginId value is not a GUID. PluginId value provided is {paramData.Data}. Processing aborted.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Verify the StartPluginParameter structures data is valid
        /// </summary>
        private bool ProcessStartingPluginParameterData(WindowHelper.PLUGIN_PARAMETER_DATA paramData)
        {
            if (paramData.Name != ConsoleWindowConstants.StartingPluginParameter)
            {
                Log?.Error($"{ConsoleWindowConstants.StartingPluginParameter} PLUGIN_PARAMETER_DATA structure name value is not {ConsoleWindowConstants.StartingPluginParameter}. Name provided is {paramData.Name}. Processing aborted.");
                return false;
            }
            int Version;
            if (!int.TryParse(paramData.Version, out Version))
            {
                Log?.Error($"{ConsoleWindowConstants.StartingPluginParameter} PLUGIN_PARAMETER_DATA structure version value is not an integer. Version value provided is {paramData.Version}. Processing aborted.");
                return false;
            }

            // Empty or whitespace Data is rejected before the round trip below.
            if (string.IsNullOrWhiteSpace(paramData.Data))
            {
                Log?.Error($"{ConsoleWindowConstants.StartingPluginParameter} PLUGIN_PARAMETER_DATA structure Data value is null. Processing aborted.");
                return false;
            }

            // The relaxed encoder is used for both serializations below, so characters such as
            // quotes and non-ASCII text are written with less escaping.
            JsonSerializerOptions options = new JsonSerializerOptions
            {
                Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping
            };
            // Data is placed in a ParameterModel, serialized, nested in a version 1
            // StartingPluginParameterModel and serialized again. ExtractPluginParameter then
            // unwraps both layers, and Data passes only if it comes back unchanged.
            StartingPluginParameterModel startingPluginParameterModel = 
                new StartingPluginParameterModel(ConsoleWindowConstants.StartingPluginParameterModelVersion1, 
                                                 JsonSerializer.Serialize(new ParameterModel(paramData.Data), 
                                                                          options));
            string processPluginParreamData = 
                PluginParameterParser.ExtractPluginParameter(JsonSerializer.Serialize(startingPluginParameterModel,
                                                                                      options), null);
            
            if (processPluginParreamData != paramData.Data)
            {
                Log?.Error($"{ConsoleWindowConstants.StartingPluginParameter} PLUGIN_PARAMETER_DATA structure Data value is not in proper JSON format. Data is {paramData.Data}. Processing aborted.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Verify the StartingPluginPriority structures data is valid
        /// </summary>
        private bool ProcessStartingPluginPriorityData(WindowHelper.PLUGIN_PARAMETER_DATA paramData)
        {
            if (paramData.Name != ConsoleWindowConstants.StartingPluginPriority)
            {
                Log?.Error($"{ConsoleWindowConstants.StartingPluginPriority} PLUGIN_PARAMETER_DATA structure name value is not {ConsoleWindowConstants.StartingPluginPriority}. Name provided is {paramData.Name}. Processing aborted.");
                return false;
            }
            int Version;
            if (!int.TryParse(paramData.Version, out Version))
            {
                Log?.Error($"{ConsoleWindowConstants.StartingPluginPriority} PLUGIN_PARAMETER_DATA structure version value is not an integer. Version value provided is {paramData.Version}. Processing aborted.");
                return false;
            }
            int pluginPriority;
            // For example "10" passes, while "10.5" or "high" rejects the whole payload.
            if (!int.TryParse(paramData.Data, out pluginPriority))
            {
                Log?.Error($"{ConsoleWindowConstants.StartingPluginPriority} PLUGIN_PARAMETER_DATA structure priority value is not an integer. Version value provided is {paramData.Data}. Processing aborted.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Occurs when the window content has been rendered.
        /// </summary>
        protected override void OnContentRendered(EventArgs e)
        {
            base.OnContentRendered(e);
        }

        /// <summary>
        /// Called when a Win32 message occurs.
        /// </summary>
        protected override nint WndProc(nint hwnd, int msg, nint wParam, nint lParam, ref bool handled)
        {
            // On WM_QUERYENDSESSION, closing is allowed so that a session end closes the window
            // instead of minimizing it. This message and WM_COPYDATA return zero without being
            // passed to the base.
            switch (msg)
            {
                case WM_QUERYENDSESSION:
                    allowClose = true;
                    break;
                case WM_COPYDATA:
                    try
                    {
                        // lParam points to the sender's COPYDATASTRUCT, and its lpData is valid
                        // only while the message is being processed, so OnCopyDataMessage reads it
                        // synchronously here.
                        WindowHelper.COPYDATASTRUCT copyDataStruct = Marshal.PtrToStructure<WindowHelper.COPYDATASTRUCT>(lParam);
                        this.OnCopyDataMessage((uint)wParam, copyDataStruct);
                    }
                    catch (Exception ex)
                    {
                        Log?.Error(ex, $"Exception while executing {nameof(WM_COPYDATA)}");
                    }
                    break;
                default:
                    // All other messages get the base window's handling.
                    return base.WndProc(hwnd, msg, wParam, lParam, ref handled);
            }

            return IntPtr.Zero;
        }
    }
}
