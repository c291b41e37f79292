using DaldeLix.Common;

namespace DaldeLix.UXLib
{
    /// <summary>
    /// Panel hosted inside a page plugin, such as a policy page or a wizard page.
    /// </summary>
    public interface IConsolePanelPlugin : IConsolePlugin
    {
        /// <summary>
        /// Id of the page plugin this panel belongs to, which is how the panel is matched to its
        /// host page.
        /// </summary>
        string PagePluginId { get; }

        /// <summary> Associates this panel plugin with the specified page plugin.
        /// </summary>
        /// <param name="pagePlugin"> Page plugin that hosts this panel.</param>
        void AssociatePage( IAcceptsPanelPlugins pagePlugin );

        /// <summary>
        /// Called when the host page makes this panel current. OnDeactivate is called when the
        /// panel stops being current.
        /// </summary>
        void OnActivate();

        void OnDeactivate();
    }
}
