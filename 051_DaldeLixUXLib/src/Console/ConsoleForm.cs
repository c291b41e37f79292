/*
 * Builds the console window from a masthead, a page panel and a footer, then fills it with
 * plug-ins once the form loads. OnLoad restores the saved window bounds and calls LoadPlugins,
 * which collects plug-ins, picks the home page and attaches each panel to its page. It then shows
 * the page named by the first argument, or else the home page. ShowPlugin is the single path for
 * switching pages, and currentPage records which page is shown. Every call into plug-in code goes
 * through Call, which logs a failure instead of letting it escape. Closing asks a dirty current
 * page whether to save its changes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using DaldeLix.Common;
using DaldeLix.Common.PluginSource;
using DaldeLix.UXLib.Controls;
using DaldeLix.UXLib.Dialogs;
using DaldeLix.UXLib.Dialogs.WinForms;
using Microsoft.Win32;

namespace DaldeLix.UXLib.Console
{
    /// <summary>
    /// The main window of the WinForms console and the host of its plug-ins (IConsole). It loads the console
    /// plug-ins (IConsolePlugin) of this program, of its folder (ConsoleConfig.PluginWildcards) and of the
    /// registry key HKLM\SOFTWARE\Company\Product\PluginRegistryKeyName, each created with the console as its
    /// only argument; joins every panel plug-in to the page whose PageId is the panel's PagePluginId (the
    /// console's own home page is "home", unless a home page plug-in is loaded); and shows the home page, or the
    /// page plug-in named by the first argument. A later console start sends its first argument as user message
    /// 1, which shows that page.
    /// </summary>
    public class ConsoleForm : BaseForm, IConsole
    {
        /// <summary>
        /// The user message that a second console start sends with its first argument.
        /// </summary>
        public const uint ShowPluginMessage = 1;

        private readonly ConsoleConfig config;
        private readonly string[] args;
        private readonly PluginManager pluginManager;
        private readonly EventManager eventManager = new EventManager();
        private readonly UXMasthead masthead;
        private readonly Panel panelPage;
        private readonly Label labelFooter;
        private readonly SaveFormBounds formBounds;
        /// <summary>
        /// Holds only the loaded IConsolePlugin instances. The built-in home page is not in this
        /// list, which is why AllPages adds it separately.
        /// </summary>
        private readonly List<IConsolePlugin> plugins = new List<IConsolePlugin>();
        /// <summary>
        /// Stays null until LoadPlugins runs, so tile calls made before OnLoad have no effect.
        /// </summary>
        private IConsoleHomePagePlugin homePage;
        /// <summary>
        /// Null until the first page is shown; OnLoad falls back to the home page while it is still
        /// null.
        /// </summary>
        private IConsolePagePlugin currentPage;
        private IDisposable messageListener;

        public ConsoleForm(ConsoleConfig config, string[] args, Log log)
        {
            this.config = config ?? throw new ArgumentNullException(nameof(config));
            // A null args array becomes an empty one, so OnLoad can check args.Length without a
            // null test.
            this.args = args ?? new string[0];
            Log = log;
            pluginManager = new PluginManager(config.ValidCertificateHashes, config.PluginValidationSchema);
            // ProductRegKey reads config, so this line must run after config is assigned.
            formBounds = new SaveFormBounds(ProductRegKey);

            // When WindowText is null or empty, the header text is used as the title. Text is also
            // passed to ListenForUserMessages when the handle is created.
            Text = string.IsNullOrEmpty(config.WindowText) ? config.HeaderText : config.WindowText;
            Icon = config.AppIcon ?? UXIcons.Instance.DialogIcon;
            BackColor = Color.White;
            IsSizable = true;
            MinimumSize = new Size(800, 560);
            Size = new Size(1024, 700);
            StartPosition = FormStartPosition.CenterScreen;

            masthead = new UXMasthead(UXMasthead.ColorScheme.Clarity4) { Dock = DockStyle.Top, HeaderText = config.HeaderText };
            if (config.MastheadAppIcon != null)
            {
                masthead.AppIcon = config.MastheadAppIcon;
            }

            masthead.CloseButtonClick += (s, e) => Close();
            masthead.MinimizeButtonClick += (s, e) => WindowState = FormWindowState.Minimized;
            masthead.MaximizeButtonClick += (s, e) => WindowState = FormWindowState.Maximized;
            masthead.RestoreButtonClick += (s, e) => WindowState = FormWindowState.Normal;
            masthead.BackButtonClick += (s, e) => ShowHomePage();
            panelPage = new Panel { Dock = DockStyle.Fill, BackColor = Color.Transparent };
            labelFooter = new Label { Dock = DockStyle.Bottom, Height = 24, Text = config.FooterText, TextAlign = ContentAlignment.MiddleLeft, Padding = new Padding(8, 0, 0, 0), ForeColor = UXStyleGuides.ControlTextColorDisabled };
            labelFooter.Visible = !string.IsNullOrEmpty(config.FooterText);
            // WinForms docks the last added control first, so the masthead takes the top and the
            // footer the bottom. panelPage fills what remains, which is why it is added first.
            Controls.Add(panelPage);
            Controls.Add(labelFooter);
            Controls.Add(masthead);
        }

        public event EventHandler FormClosingEvent;

        public event LogEventHandler LogEvent;

        public event EventHandler PanelAssociatedEvent;

        public event EventHandler PluginsLoadedEvent;

        public string CompanyName => config.CompanyName;

        public string HelpFilePath => string.Empty;

        public Log Log { get; }

        Form IConsole.ParentForm => this;

        public string ProductName => config.ProductName;

        /// <summary>
        /// For company "C" and product "P" this gives SOFTWARE\C\P. Window bounds and the plug-in
        /// registry key are read under this path.
        /// </summary>
        public string ProductRegKey => @"SOFTWARE\" + config.CompanyName + @"\" + config.ProductName;

        public string UserDisplayName => Environment.UserName;

        public string UserLogonName => Environment.UserDomainName + @"\" + Environment.UserName;

        public IPluginManager PluginManager => pluginManager;

        /// <summary>
        /// The page shown now.
        /// </summary>
        public IConsolePagePlugin CurrentPage => currentPage;

        public UXToolStripMenuItem AddGearMenuItem(string menuItemText, int menuPosition, EventHandler clickEvent)
        {
            return masthead.AddGearItem(menuItemText, menuPosition, clickEvent);
        }

        public void DeleteGearMenuItem(ToolStripMenuItem menuItem)
        {
            masthead.DeleteGearItem(menuItem);
        }

        public void AddTileToHomePage(Control tile, int position)
        {
            homePage?.AddControl(tile, position);
        }

        public UXTile FindTileOnHomePage(string name)
        {
            // The `as` cast returns null when the found control is not a UXTile.
            return homePage?.FindControl(name) as UXTile;
        }

        public UXTile FindTileOnHomePageAtPosition(int position)
        {
            return homePage?.FindControlAtPosition(position) as UXTile;
        }

        public void RemoveTileFromHomePage(UXTile tile)
        {
            homePage?.RemoveControl(tile);
        }

        public IFrameworkPlugin FindPluginByGuid(Guid guid) => pluginManager.FindPluginByGuid(guid);

        public IFrameworkPlugin FindPluginById(string id) => pluginManager.FindPluginById(id);

        public IFrameworkPlugin FindPluginByType(Type interfaceType) => pluginManager.FindPluginByType(interfaceType);

        public T FindPluginByType<T>() => pluginManager.FindPluginByType<T>();

        public List<IFrameworkPlugin> FindPluginsByType(Type interfaceType)
        {
            if (interfaceType == null)
            {
                throw new ArgumentNullException(nameof(interfaceType));
            }

            // Only types assignable to IConsolePlugin are accepted; any other type throws before
            // the plug-in manager is asked.
            if (!typeof(IConsolePlugin).IsAssignableFrom(interfaceType))
            {
                throw new ArgumentException("Interface type must be IConsolePlugin or derive from it", nameof(interfaceType));
            }

            return pluginManager.FindPluginsByType(interfaceType);
        }

        public void LogPluginException(object plugin, Exception ex, string method)
        {
            // Uses the registered plug-in name when there is one, else the runtime type name.
            // Example message: "plug-in X failed in OnActivated - boom".
            string name = plugin is IFrameworkPlugin frameworkPlugin ? pluginManager.GetPluginInfo(frameworkPlugin)?.Name : null;
            string msg = string.Format("plug-in {0} failed in {1} - {2}", name ?? plugin?.GetType().Name, method, ex?.Message);
            Log?.Error(msg);
            LogEvent?.Invoke(this, new LogEventHandlerArgs(msg));
        }

        public void RaiseEvent(string eventName, object sender, EventManagerArgs e)
        {
            eventManager.RaiseEvent(eventName, sender, e, Log);
        }

        public void RegisterForEvent(string eventName, EventManagerHandler handler)
        {
            eventManager.RegisterForEvent(eventName, handler);
        }

        public void UnregisterForEvent(string eventName, EventManagerHandler handler)
        {
            eventManager.UnregisterForEvent(eventName, handler);
        }

        public void RedrawWindow()
        {
            // Invalidate(true) also invalidates child controls; Update then paints them at once
            // rather than on the next message loop pass.
            Invalidate(true);
            Update();
        }

        public void ShowHomePage()
        {
            // With no home page this only restores and activates the window.
            if (homePage != null)
            {
                ShowPlugin(homePage);
            }

            // A minimized window is restored so that a page request from another start brings the
            // console into view.
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }

            Activate();
        }

        public DialogResult ShowMessageBox(string text, string caption, UXDialogButtons buttons)
        {
            return MessageBoxDialog.Show(text, caption, buttons);
        }

        public DialogResult ShowMessageBox(string text, string caption, UXDialogButtons buttons, UXMessageBoxIcons icon)
        {
            return MessageBoxDialog.Show(text, caption, buttons, icon);
        }

        public DialogResult ShowMessageBox(string text, string caption, UXDialogButtons buttons, UXMessageBoxIcons icon, UXDialogDefaultButton defaultButton)
        {
            return MessageBoxDialog.Show(text, caption, buttons, icon, defaultButton);
        }

        /// <summary>
        /// Shows a page plug-in in the console's frame; the page shown before is deactivated.
        /// </summary>
        public void ShowPlugin(IConsolePagePlugin plugin)
        {
            // Non-Control plug-ins are ignored. Re-showing the current page returns early, so
            // OnActivated is never raised twice in a row.
            if (!(plugin is Control page) || plugin == currentPage)
            {
                return;
            }

            // Layout is suspended while the old page is hidden and the new one docked, which
            // avoids intermediate layouts.
            SuspendLayout();
            if (currentPage is Control previous)
            {
                previous.Visible = false;
                // Runs through Call, so a plug-in that throws in OnDeactivated is logged and the
                // switch still goes on.
                Call(currentPage, "OnDeactivated", p => (p as IConsolePluginSupportsActivations)?.OnDeactivated());
            }

            // A page is docked into panelPage only the first time; later shows reuse the same
            // control.
            if (page.Parent != panelPage)
            {
                page.Dock = DockStyle.Fill;
                panelPage.Controls.Add(page);
            }

            // currentPage is set before OnActivated runs, so the plug-in already is CurrentPage
            // during its activation.
            currentPage = plugin;
            page.Visible = true;
            masthead.SetHomeMode(plugin == homePage, plugin.HeaderText);
            Call(plugin, "OnActivated", p => (p as IConsolePluginSupportsActivations)?.OnActivated());
            ResumeLayout(true);
            RedrawWindow();
        }

        public void ShowPluginById(string id)
        {
            // The plug-in manager is asked first. The built-in home page is not registered there,
            // so its "home" id is matched next, ignoring case.
            if (FindPluginById(id) is IConsolePagePlugin page)
            {
                ShowPlugin(page);
            }
            else if (string.Equals(id, (homePage as IAcceptsPanelPlugins)?.PageId, StringComparison.OrdinalIgnoreCase))
            {
                ShowHomePage();
            }
            else
            {
                Log?.Warning("no page plug-in {0} to show", id);
            }
        }

        public void UnloadPlugin(IConsolePlugin plugin)
        {
            if (plugin == null)
            {
                return;
            }

            // A shown page is replaced by the home page before it is disposed. An unloaded home
            // page that is currently shown stays current.
            if (plugin == currentPage && plugin != homePage)
            {
                ShowHomePage();
            }

            // A left-nav panel is removed from every left-nav page, including the built-in home
            // page.
            if (plugin is ConsolePanelLeftNavSettings panel)
            {
                foreach (var page in AllPages().OfType<ConsolePageLeftNav>())
                {
                    page.UnloadPanel(panel);
                }
            }

            plugins.Remove(plugin);
            pluginManager.RemovePlugin(plugin);
            (plugin as Control)?.Dispose();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // ??= keeps a single listener even when the handle is recreated.
            messageListener ??= WinApi.ListenForUserMessages(this, Text, OnUserMessage);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Bounds are restored before plug-ins load, so pages are laid out at the saved size.
            formBounds.LoadState(this, Size, masthead.Size);
            LoadPlugins();
            // An unknown id only logs a warning, which leaves currentPage null so the home page is
            // shown below.
            if (args.Length != 0 && !string.IsNullOrEmpty(args[0]))
            {
                ShowPluginById(args[0]);
            }

            if (currentPage == null)
            {
                ShowHomePage();
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Subscribers run first and may set Cancel; the dirty check is skipped when they do.
            FormClosingEvent?.Invoke(this, e);
            string pageName = string.Empty;
            // IsPageDirty fills pageName, which then becomes the message box text.
            if (!e.Cancel && currentPage is IConsolePluginSupportsDirtyPages dirty && dirty.IsPageDirty(ref pageName))
            {
                // Yes saves, and a failed save keeps the form open. No falls through and closes
                // without saving. Cancel keeps the form open.
                switch (ShowMessageBox(pageName, Text, UXDialogButtons.YesNoCancel, UXMessageBoxIcons.Question))
                {
                    case DialogResult.Yes:
                        e.Cancel = !dirty.SaveDirtyPage();
                        break;
                    case DialogResult.Cancel:
                        e.Cancel = true;
                        break;
                }
            }

            // Bounds are saved only when the form really closes.
            if (!e.Cancel)
            {
                formBounds.SaveState(this);
            }

            base.OnFormClosing(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (currentPage is IConsolePagePluginPaintsInFrame paints)
            {
                paints.PaintInFrame(e, panelPage.Bounds, ClientRectangle);
            }
        }

        protected override void WndProc(ref Message m)
        {
            // Messages that ReadUserMessage recognises are handled here and never reach
            // base.WndProc.
            if (WinApi.ReadUserMessage(ref m, out var message, out var text))
            {
                OnUserMessage(message, text);
                return;
            }

            base.WndProc(ref m);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                messageListener?.Dispose();
                messageListener = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// A user message from another console start: message 1 shows the page plug-in its text names.
        /// </summary>
        protected virtual void OnUserMessage(uint message, string text)
        {
            // Any other message number, or an empty text, is ignored.
            if (message == ShowPluginMessage && !string.IsNullOrEmpty(text))
            {
                ShowPluginById(text);
            }
        }

        private void LoadPlugins()
        {
            // Sources are the entry assembly, the executable's folder filtered by PluginWildcards
            // and, if it exists, the registry key.
            var builder = new PluginSourcesBuilder<IConsolePlugin>(Log)
                .AddAssembly(Assembly.GetEntryAssembly()?.Location)
                .AddDirectory(Path.GetDirectoryName(Application.ExecutablePath), config.PluginWildcards);
            // OpenSubKey returns null for a missing key, and that source is then skipped. Loading
            // runs inside the using block while the key is still open.
            using (var key = Registry.LocalMachine.OpenSubKey(ProductRegKey + @"\" + config.PluginRegistryKeyName))
            {
                if (key != null)
                {
                    builder.AddRegistry(key);
                }

                var loaded = pluginManager.LoadPluginsFromSources(builder.Build(), CreatePlugin, Log);
                // Loaded objects that are not IConsolePlugin are dropped.
                plugins.AddRange(loaded.OfType<IConsolePlugin>());
            }

            // The first home page plug-in wins; any further ones stay loaded as ordinary plug-ins.
            homePage = plugins.OfType<IConsoleHomePagePlugin>().FirstOrDefault() ?? new ConsoleHomePage(this);
            if (homePage is ConsoleHomePage builtIn)
            {
                // Only the built-in page takes the configured header text.
                builtIn.HeaderText = config.HeaderText;
            }

            foreach (var panel in plugins.OfType<IConsolePanelPlugin>())
            {
                // AllPages includes the built-in home page, so panels naming "home" attach to it.
                var page = AllPages().OfType<IAcceptsPanelPlugins>()
                    .FirstOrDefault(p => string.Equals(p.PageId, panel.PagePluginId, StringComparison.OrdinalIgnoreCase));
                if (page == null)
                {
                    Log?.Warning("no page {0} for a panel plug-in", panel.PagePluginId);
                    // An unmatched panel stays loaded but is attached to no page.
                    continue;
                }

                // Call isolates each panel, so one failing AssociatePage does not stop the others.
                Call(panel, "AssociatePage", p => ((IConsolePanelPlugin)p).AssociatePage(page));
            }

            // Both events fire after every panel has been handled, PanelAssociatedEvent first.
            PanelAssociatedEvent?.Invoke(this, EventArgs.Empty);
            PluginsLoadedEvent?.Invoke(this, EventArgs.Empty);
        }

        private IFrameworkPlugin CreatePlugin(Type type)
        {
            // Each plug-in type is created with the console as its only constructor argument.
            return (IFrameworkPlugin)Activator.CreateInstance(type, this);
        }

        private IEnumerable<IConsolePagePlugin> AllPages()
        {
            var pages = plugins.OfType<IConsolePagePlugin>();
            // The home page is appended only when it is not already a loaded plug-in, so it is
            // never listed twice.
            return homePage != null && !plugins.Contains(homePage) ? pages.Concat(new[] { homePage }) : pages;
        }

        /// <summary>
        /// Catches every exception from plug-in code and logs it with the method name, so the
        /// caller keeps running.
        /// </summary>
        private void Call(object plugin, string method, Action<object> action)
        {
            try
            {
                action(plugin);
            }
            catch (Exception ex)
            {
                LogPluginException(plugin, ex, method);
            }
        }

        /// <summary>
        /// The console's own home page ("home"), used when no home page plug-in is loaded: the panels that name
        /// it are listed in its left navigation, and the tiles added to the home page sit above the panel shown.
        /// </summary>
        private sealed class ConsoleHomePage : ConsolePageLeftNavSettings, IConsoleHomePagePlugin, IConsolePolicyPagePlugin
        {
            /// <summary>
            /// Hidden until the first tile is added.
            /// </summary>
            private readonly FlowLayoutPanel tiles;
            private string headerText = string.Empty;

            public ConsoleHomePage(IConsole console) : base(console)
            {
                tiles = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true, Visible = false };
                panelRight.Controls.Add(tiles);
            }

            public string PageId => "home";

            public string HeaderText
            {
                get => headerText;
                // Null is stored as an empty string.
                set => headerText = value ?? string.Empty;
            }

            public void AddControl(Control ctl, int position)
            {
                tiles.Controls.Add(ctl);
                // The index is clamped to the valid range. With 4 controls after the add, position
                // 10 becomes 3 (last) and -2 becomes 0.
                tiles.Controls.SetChildIndex(ctl, Math.Max(0, Math.Min(position, tiles.Controls.Count - 1)));
                tiles.Visible = true;
            }

            public Control FindControl(string text)
            {
                // Matches on either Text or Name; the first hit in tile order is returned.
                return tiles.Controls.Cast<Control>().FirstOrDefault(c => c.Text == text || c.Name == text);
            }

            public Control FindControlAtPosition(int position)
            {
                // Out-of-range positions return null instead of throwing.
                return position >= 0 && position < tiles.Controls.Count ? tiles.Controls[position] : null;
            }

            public void RemoveControl(Control ctl)
            {
                tiles.Controls.Remove(ctl);
                // The strip is hidden again once the last tile is removed.
                tiles.Visible = tiles.Controls.Count != 0;
            }
        }
    }
}
