using System;
using System.Windows.Forms;

namespace DaldeLix.UXLib.Console
{
    public partial class ConsolePanelLeftNavSettings : ConsolePanel
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public ConsolePanelLeftNavSettings()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The policy page object.
        /// </summary>
        public IConsolePolicyPagePlugin PagePlugin { get; protected set; }

        /// <summary>
        /// The page ConsoleLeftNavItem object that hooks us to the left nav.
        /// </summary>
        public Controls.UXLeftNavItem LeftNavItem { get; protected set; }

        #region Virtual Methods

        /// <summary>
        /// Informs the caller if it is currently dirty.
        /// </summary>
        /// <param name="pageName">The page (form) name.</param>
        /// <returns>True if dirty, false otherwise.</returns>
        public virtual bool IsPageDirty(ref string pageName)
        {
            // The base never reports unsaved changes and leaves pageName as passed. An override
            // can return true and write its page name through the ref parameter.
            return false;
        }

        /// <summary>
        /// Fired when the page is activated from the left nav.
        /// </summary>
        public virtual void OnActivate()
        {
        }

        /// <summary>
        /// Fires when the page deactivates.
        /// </summary>
        public virtual void OnDeactivate()
        {
        }

        /// <summary>
        /// Default event firing for the apply clicks.  Allows for easy handling
        /// of apply events.
        /// </summary>
        public virtual void OnApplyClick()
        {
        }

        /// <summary>
        /// Default event firing for the defaults clicks.  Allows for easy handling
        /// of defaults events.
        /// </summary>
        public virtual void OnDefaultsClick()
        {
        }

        /// <summary>
        /// Saves the current page.
        /// </summary>
        public virtual bool SaveDirtyPage()
        {
            // The base has nothing to save and always returns true.
            return true;
        }

        /// <summary>
        /// Shows help for the settings page.
        /// </summary>
        public virtual void ShowHelp()
        {
        }

        #endregion
    }
}
