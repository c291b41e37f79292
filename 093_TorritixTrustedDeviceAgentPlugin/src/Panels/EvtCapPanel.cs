using DaldeLix.Common.Annotations;
using Torritix.TrustedDevice.LocalConsole.Common;
using Torritix.TrustedDevice.LocalConsole.Common.Panels;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.Panels
{
    /// <summary>
    /// Interface to capture SEL on BIOS events
    /// </summary>
    [Plugin("{17190B0A-BA72-4FA6-9632-FF26EAD31553}", "BiosEventCapturePanel", Version = "1.0")]
    public class EvtCapPanel : PerformActionPanel
    {
        /// <summary>
        /// Must match the GUID in the Plugin attribute above.
        /// </summary>
        private const string PluginId = "{17190B0A-BA72-4FA6-9632-FF26EAD31553}";

        [ExcludeFromCodeCoverage]
        public EvtCapPanel()
        {
            HeaderText = Resources.strPanelBiosEventCaptureHeader;
            PromptText = Resources.strPanelBiosEventCapturePrompt;
        }

        public EvtCapPanel(DaldeLix.UXLib.IConsole console)
            : base(new Guid("C7BD74F0-52B2-4DD4-9356-A893A2700BE3"), console)
        {
            HeaderText = Resources.strPanelBiosEventCaptureHeader;
            PromptText = Resources.strPanelBiosEventCapturePrompt;
        }

        protected override string PluginNavText
        {
            get { return Resources.strPanelBiosEventCaptureLeftNavHeader; }
        }

        /// <summary>
        /// Sets where the entry appears among the console's navigation items.
        /// </summary>
        protected override int PluginNavPosition => 100;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on explicit disposal, never from a finalizer.
            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // BiosEventCapturePanel
            // 
            this.Name = "BiosEventCapturePanel";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private IContainer components;

        #endregion
    }
}
