/*
 * Defines an ME verification panel for the local console, built on PerformActionPanel and
 * registered as a plugin under a fixed GUID, with header, prompt and navigation text drawn from
 * resources.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using DaldeLix.Common.Annotations;
using Torritix.TrustedDevice.LocalConsole.Common.Panels;
using DaldeLix.UXLib;
using Torritix.TrustedDevice.Common;

namespace Torritix.TrustedDevice.Agent.Plugin.MEVerification.Panels
{
    [Plugin(PluginId, "MEVerificationPanel", Version = "1.0")]
    public partial class MEVerificationPanel : PerformActionPanel
    {
        /// <summary>
        /// One constant feeds both the Plugin attribute and the base constructor, so both carry the
        /// same identity; attribute arguments require a constant.
        /// </summary>
        private const string PluginId = "{CB18BDDF-94DD-44E1-84CB-69912CBBC9A3}";

        [ExcludeFromCodeCoverage]
        public MEVerificationPanel()
        {
            HeaderText = Resources.strPanelMEVerificationHeader;
            PromptText = Resources.strPanelMEVerificationPrompt;
        }

        /// <summary>
        /// Unlike the parameterless constructor, this one passes the plugin GUID and console to the
        /// base class.
        /// </summary>
        public MEVerificationPanel(IConsole console) : base(new Guid(PluginId), console)
        {
            HeaderText = Resources.strPanelMEVerificationHeader;
            PromptText = Resources.strPanelMEVerificationPrompt;
        }

        protected override string PluginNavText => Resources.strPanelMEVerificationLeftNavHeader;

        protected override int PluginNavPosition => 100;
    }
}
