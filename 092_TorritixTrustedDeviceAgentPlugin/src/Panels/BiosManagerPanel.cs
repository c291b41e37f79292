using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using DaldeLix.Common;
using DaldeLix.Common.Annotations;
using DaldeLix.UXLib;
using Torritix.TrustedDevice.Common.Enums;
using Torritix.TrustedDevice.LocalConsole.Common.Panels;

namespace Torritix.TrustedDevice.Agent.Plugin.BIOS.Panels
{
    /// <summary>
    /// The plugin attribute id must stay equal to PluginId.
    /// </summary>
    [Plugin("{7BAECFC2-29A7-46BA-AAEE-7034B2D5B9B8}", "BiosManagerPanel", Version = "1.0")]
    public class BiosManagerPanel : PerformActionPanel
    {
        private const string PluginId = "{7BAECFC2-29A7-46BA-AAEE-7034B2D5B9B8}";
        /// <summary>
        /// Stays null because InitializeComponent is never called, so Dispose skips this branch
        /// unless something assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///     Basic constructor needed for plugin framework.  Only needs to set the header and prompt.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public BiosManagerPanel()
        {
            // The parameterless constructor passes no plan id or console to the base class and
            // only sets the text the framework displays.
            HeaderText = Resources.strPanelBiosManagerHeader; 
            PromptText = Resources.strPanelBiosManagerPrompt;
        }

        /// <summary>
        ///     Constructor that gets injected the console.
        /// </summary>
        /// <remarks>
        ///     Also constructs the PerformActionPanel with a dedicated planId and the console
        /// </remarks>
        public BiosManagerPanel(IConsole console) : base(new System.Guid("4345CBAD-0910-48C1-B822-901A809A5590"), console)
        {
            HeaderText = Resources.strPanelBiosManagerHeader;
            PromptText = Resources.strPanelBiosManagerPrompt;
        }

        /// <summary>
        ///     Navigation text overridden getter that uses the header resource
        /// </summary>
        protected override string PluginNavText => Resources.strPanelBiosManagerHeader;

        /// <summary>
        ///     PluginNavPosition overridden getter that uses an arbitrary ordering number
        /// </summary>
        [ExcludeFromCodeCoverage]
        protected override int PluginNavPosition => 100;

        #region Overrides

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.UserControl" /> and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit dispose; setting the field to null makes
            // a second call do nothing.
            if (disposing && (components != null))
            {
                components.Dispose();
                components = null;
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Private member functions

        /// <summary>
        ///     Initialize the component.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // BiosManagerPanel
            // 
            this.Name = "BiosManagerPanel";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
