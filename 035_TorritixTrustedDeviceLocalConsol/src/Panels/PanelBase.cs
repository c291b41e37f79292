using DaldeLix.UXLib;
using DaldeLix.UXLib.Console;
using Torritix.TrustedDevice.Common;
using System;
using System.ComponentModel;

namespace Torritix.TrustedDevice.LocalConsole.Common.Panels
{
    /// <summary>
    /// base class for plugin ConsolePanelLeftNavSettings
    /// </summary>
    public class PanelBase : ConsolePanelLeftNavSettings, IConsolePanelPlugin
    {

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// When ParentNavText is null or empty the panel is added at the top level and the
        /// ParentNavDesc and ParentNavPosition values are not used.
        /// </summary>
        protected virtual string ParentNavText { get; set; }
        protected virtual string ParentNavDesc { get; set; }
        protected virtual int ParentNavPosition { get; set; }
        protected virtual string PluginNavText { get; set; }
        protected virtual string PluginNavDesc { get; set; }
        protected virtual int PluginNavPosition { get; set; }
        protected IConsole Console { get; set; }
        public virtual string PagePluginId => "home";

        protected IIpcServiceClientCommon ipcServiceClientCommon { get; set; }
        protected ILogHelper LogHelper
        {
            get;
        }

        // This is required for designers (ala VisualStudio designer)
        protected PanelBase()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The IPC client is the shared instance (created with the console's log when no panel or
        /// plug-in has created it yet), and LogHelper comes from it, so both are null on panels built
        /// through the parameterless designer constructor.
        /// </summary>
        protected PanelBase(IConsole console)
            : this()
        {
            ipcServiceClientCommon = IpcServiceClientCommon.Instance ?? IpcServiceClientCommon.GetServiceClientInstance(new LogHelper(console?.Log));
            LogHelper = ipcServiceClientCommon.GetLogHelper();
            Console = console;
        }

        /// <summary>
        /// Inform this panel that its page plugin has been loaded.
        /// This is used by participating pages to do post-registration initialization.
        /// </summary>
        /// <param name="pagePlugin">The page plugin that owns this panel.</param>
        public void AssociatePage(IAcceptsPanelPlugins pagePlugin)
        {
            if (pagePlugin == null)
                throw new ArgumentNullException("pagePlugin");

            // Check if the ParentNavText is null or empty, add the Plugin to the Parent Page
            // Otherwise look for the Parent Navigation Node (play nice with others) if not found, 
            // Create the Navigation
            if (String.IsNullOrEmpty(this.ParentNavText))
                pagePlugin.CreateNavItem(null, this.PluginNavText, this.PluginNavDesc, this.PluginNavPosition, this);
            else
            {
                // An existing parent node with this text is reused, so several panels naming the
                // same ParentNavText share one group instead of each creating a duplicate.
                var navParent = pagePlugin.FindNavItem(this.ParentNavText);
                if (navParent == null)
                    navParent = pagePlugin.CreateNavItem(null, this.ParentNavText, this.ParentNavDesc, this.ParentNavPosition, null);

                // CreateNavItem may return null; in that case the panel is left out of the
                // navigation rather than placed at the top level.
                if (navParent != null)
                    pagePlugin.CreateNavItem(navParent, this.PluginNavText, String.Empty, this.PluginNavPosition, this);
            }
            // PagePlugin is only set when the page is a policy page; otherwise it keeps whatever
            // value it had, and the hide calls below do nothing while it is null.
            var policyPagePlugin = pagePlugin as IConsolePolicyPagePlugin;
            if (policyPagePlugin != null)
                this.PagePlugin = policyPagePlugin;
            this.PagePlugin?.HideApplyButton(this);
            this.PagePlugin?.HideDefaultsButton(this);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// Inherited classes that allocate anything WinForms would not otherwise 
        /// know about (such as image sets) should clean up that content here
        /// by overriding this method and then calling this
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is only created by designer code, so it can be null here; base.Dispose
            // must still run either way.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PanelBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "PanelBase";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }  // end class PanelBase
} // end namespace
