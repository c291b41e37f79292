using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Torritix.TrustedDevice.LocalConsole.Common.Panels;
using DaldeLix.Common.Annotations;

namespace Torritix.TrustedDevice.Agent.Plugin.IOA.Panels
{
    [Plugin("{88A0FEC3-7260-4F4E-B8FD-867B0EFBE09B}", "IndicatorsOfAttackPanel", Version = "1.0")]
    public class IndicatorsOfAttackPanel : PerformActionPanel
    {
        #region Constants

        private const string PluginId = "{88A0FEC3-7260-4F4E-B8FD-867B0EFBE09B}";

        #endregion

        #region Fields

        private IContainer components = null;

        #endregion

        #region Constructors

        [ExcludeFromCodeCoverage]
        public IndicatorsOfAttackPanel()
        {
            HeaderText = Resources.strPanelIoAHeader;
            PromptText = Resources.strPanelIoAPrompt;
        }

        public IndicatorsOfAttackPanel(DaldeLix.UXLib.IConsole console) : base(new Guid(PluginId), console)
        {
            HeaderText = Resources.strPanelIoAHeader;
            PromptText = Resources.strPanelIoAPrompt;
        }

        #endregion

        #region LocalConsole Methods

        protected override string PluginNavText => Resources.strPanelIoALeftNavHeader;
        protected override int PluginNavPosition => 100;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }

            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // IndicatorsOfAttackPanel
            // 
            Name = "IndicatorsOfAttackPanel";
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
