using DaldeLix.Common.Annotations;
using DaldeLix.UXLib;
using Torritix.TrustedDevice.LocalConsole.Common.Panels;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Panels
{
    /// <summary>
    /// The plugin attribute and the base constructor both use PluginId, so changing the constant
    /// changes the identity seen by both the plugin loader and the console.
    /// </summary>
    [Plugin(PluginId, "SiemIntegrationPanel", Version = "1.0")]
    public class SiemIntegrationPanel : PerformActionPanel
    {
        private const string PluginId = "{A920586F-A0E2-40A6-A254-B8E17F65A560}";

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Initializes a new instance of the <see cref="SiemIntegrationPanel"/> class.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public SiemIntegrationPanel()
        {
            // The parameterless constructor does not call the base with an id or console, so only
            // the header and prompt text are set here.
            this.HeaderText = Resources.strPanelSiemIntegrationHeader;
            this.PromptText = Resources.strPanelSiemIntegrationPrompt;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SiemIntegrationPanel"/> class.
        /// </summary>
        /// <param name="console">The console.</param>
        public SiemIntegrationPanel(IConsole console)
            : base(new Guid(PluginId), console)
        {
            // Header and prompt are set in both constructors, so a change to one must be made in
            // the other too.
            this.HeaderText = Resources.strPanelSiemIntegrationHeader;
            this.PromptText = Resources.strPanelSiemIntegrationPrompt;
        }

        /// <summary>
        /// Gets the <see cref="string" /> that the left nav bar uses to
        /// display this <see cref="Panel" />.
        /// </summary>
        /// <value>The plugin nav text.</value>
        protected override string PluginNavText => Resources.strPanelSiemIntegrationLeftNavHeader;

        /// <summary>
        /// Gets the <see cref="int"/> that the left nav bar uses to determine the order
        /// these Panels should appear in the left nav when combined with a Panel from another Plugin.
        /// </summary>
        /// <value>The plugin position.</value>
        protected override int PluginNavPosition => 100;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released, and only when disposing; the base class still
            // gets its own Dispose call.
            if (disposing)
            {
                this.components?.Dispose();
                this.components = null;
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "SiemIntegrationPanel";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Component Designer generated code
    }
}
