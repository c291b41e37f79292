/*
 * Console panel plugin for secured component verification, built on PerformActionPanel. The Plugin
 * attribute and the console constructor use the same PluginId, so the registered plugin and the
 * panel instance share one id. Both constructors set the header and prompt from resources, and the
 * header string also serves as the navigation text.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using DaldeLix.Common.Annotations;
using DaldeLix.UXLib;
using Torritix.TrustedDevice.LocalConsole.Common.Panels;

namespace Torritix.TrustedDevice.Agent.Plugin.SecuredComponentVerification.Panels
{
    [Plugin(PluginId, nameof(ScvPanel), Version = "1.0")]
    [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "ConTool pattern")]
    public class ScvPanel : PerformActionPanel
    {
        /// <summary>
        /// Parsed as a Guid in the console constructor, so it must stay a valid GUID string.
        /// </summary>
        private const string PluginId = "7178FB8E-2667-4A00-B16F-FB7A5F5C1937";

        private IContainer components;

        /// <summary>
        /// Sets the texts but passes no id or console to the base.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public ScvPanel()
        {
            HeaderText = Resources.strPanelSecuredComponentVerificationHeader;
            PromptText = Resources.strPanelSecuredComponentVerificationPrompt;
        }

        public ScvPanel(IConsole console) : base(new System.Guid(PluginId), console)
        {
            HeaderText = Resources.strPanelSecuredComponentVerificationHeader;
            PromptText = Resources.strPanelSecuredComponentVerificationPrompt;
        }

        protected override string PluginNavText => Resources.strPanelSecuredComponentVerificationHeader;
        [ExcludeFromCodeCoverage]
        protected override int PluginNavPosition => 100;

        /// <summary>
        /// Releases the container only on explicit disposal, then lets the base class dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                components = null;
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();

            Name = "SecuredComponentVerificationPanel";

            ResumeLayout(false);
            PerformLayout();
        }
    }
}
