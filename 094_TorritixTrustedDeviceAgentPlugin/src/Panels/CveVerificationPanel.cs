using DaldeLix.Common.Annotations;
using DaldeLix.UXLib;
using Torritix.TrustedDevice.LocalConsole.Common.Panels;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Torritix.TrustedDevice.Agent.Plugin.CveVerification.Panels
{
    /// <summary>
    /// Console panel for requesting CVE verification.
    /// </summary>
    [SuppressMessage("ReSharper", "ArrangeThisQualifier")]
    [Plugin("{9C1A8B38-CDC9-45B6-807E-F5DFFB719308}", "CveVerificationPanel", Version = "1.0")]
    public class CveVerificationPanel : PerformActionPanel
    {
        /// <summary>
        /// This is the same GUID as the plugin's PluginId, in braces, and it links the panel to the
        /// plugin.
        /// </summary>
        private const string PluginId = "{9C1A8B38-CDC9-45B6-807E-F5DFFB719308}";

        private IContainer components;

        /// <summary>
        /// Constructor that will create the options panel from designer.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public CveVerificationPanel()
        {
            // These get assigned as part of activation.
            this.HeaderText = Resources.strPanelCveVerificationHeader;
            this.PromptText = Resources.strPanelCveVerificationPrompt;
        }

        /// <summary>
        /// Constructor for the VerificationPanel to initialize the header and prompt
        /// based on the states defined in XML.
        /// </summary>
        /// <param name="console"/>
        public CveVerificationPanel(IConsole console) :
            base(new Guid(PluginId), console)
        {
            // These get assigned as part of activation.
            this.HeaderText = Resources.strPanelCveVerificationHeader;
            this.PromptText = Resources.strPanelCveVerificationPrompt;
        }

        /// <summary>
        /// Gets the text that will be displayed in the left nav.
        /// </summary>
        protected override string PluginNavText => Resources.strPanelCveVerificationLeftNavHeader;

        /// <summary>
        /// Gets the position of this panel in the left nav.
        /// </summary>
        protected override int PluginNavPosition => 100;

        /// <summary>
        /// Dispose of anything used by this <see cref="CveVerificationPanel" />.
        /// </summary>
        /// <param name="disposing">Indicates whether or not we are disposing.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when called from Dispose, not from a finalizer.
            if (disposing)
            {
                components?.Dispose();
                components = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Initialize the panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CveVerificationPanel
            // 
            this.Name = "CveVerificationPanel";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
