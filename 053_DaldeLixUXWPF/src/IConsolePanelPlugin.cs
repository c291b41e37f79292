namespace DaldeLix.UX.WPF
{
    using DaldeLix.Common;

    /// <summary>
    /// Panels are loaded in the console in the LOAD_CONSOLE_PLUGINS event. A panel
    /// plugin targets a page plugin by specifying the pages PluginId in the
    /// Manifest/PanelPlugin/id element.
    /// 
    /// If the panel plugin has the same PluginId as the page plugin, then the panel
    /// is associated with the page and needs no glue code. If the panel has a distinct
    /// pluginId, then glue code must be written.
    /// 
    /// The panel should not do any UI creation until OnActivate is called.
    /// OnActivate will be called when its associated page "navigates to" and OnDeactivate
    /// will be called when its associated page "navigates from".
    /// </summary>
    internal interface IConsolePanelPlugin : IConsolePlugin
    {
        // We know pages in the same process as their page plugin that uses
        // the IAcceptsPanelPlugins interface.
        // Panels that require the associatedPage or require to start up before the pages load.
        string PagePluginId { get; }

        void AssociatePage(IAcceptsPanelPlugins pagePlugin);

        /// <summary>
        /// Is Called to activate the panel - this is when any ui can be created or data loaded
        /// </summary>
        void OnActivate();

        /// <summary>
        /// Is Called to indicate that navigation away from page is occurring - panel should return
        /// immediately and do any interruptible work in a timer callback.
        /// </summary>
        void OnDeactivate();
    }
}
