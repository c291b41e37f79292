using System;
using System.Windows.Forms;

namespace DaldeLix.UXLib.Console
{
    public partial class ConsolePageLeftNavSettings : ConsolePageLeftNav
    {
        public ConsolePageLeftNavSettings()
        {
            // InitializeComponent creates the buttons and applies designer resources, so it must
            // run first; the two lines below then replace the designer text with the Resources
            // strings.
            this.InitializeComponent();

            // Change text
            this.buttonApply.Text = Resources.strButtonApply;
            this.buttonDefaults.Text = Resources.strButtonDefaults;

            // Shows Apply as the form's default button.
            this.buttonApply.NotifyDefault(true);
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="console">A console.</param>
        public ConsolePageLeftNavSettings(IConsole console)
            : this()
        {
            this.Console = console;
            console.PanelAssociatedEvent += this.OnPanelsAssociated;
        }

        #region Public Methods

        #region Properties

        /// <summary>
        /// Gets the text for apply.
        /// </summary>
        public string ApplyText
        {
            get
            {
                return this.buttonApply.Text;
            }
        }

        /// <summary>
        /// Gets the text for defaults.
        /// </summary>
        public string DefaultsText
        {
            get
            {
                return this.buttonDefaults.Text;
            }
        }

        #endregion

        #region Actions

        /// <summary>
        /// Enables the apply button.
        /// </summary>
        /// <param name="panel">The parent panel for the button.</param>
        /// <param name="bEnabled">True to enable, false to disable.</param>
        public void EnableApplyButton(ConsolePanel panel, bool bEnabled)
        {
            // Only the panel that is currently selected in the nav can change the shared buttons.
            // Calls with a null panel, with no selection, or from any other panel are ignored.
            if (panel != null && this.SelectedNavItem != null &&
                this.SelectedNavItem.PanelObject == panel)
            {
                this.buttonApply.Enabled = bEnabled;
            }
        }

        /// <summary>
        /// Enables the defaults button.
        /// </summary>
        /// <param name="panel">The parent panel for the button.</param>
        /// <param name="bEnabled">True to enable, false to disable.</param>
        public void EnableDefaultsButton(ConsolePanel panel, bool bEnabled)
        {
            if (panel != null && this.SelectedNavItem != null &&
                this.SelectedNavItem.PanelObject == panel)
            {
                this.buttonDefaults.Enabled = bEnabled;
            }
        }

        /// <summary>
        /// Hides the apply button.
        /// </summary>
        /// <param name="panel">The parent panel for the button.</param>
        public void HideApplyButton(ConsolePanel panel)
        {
            if (panel != null && this.SelectedNavItem != null &&
                this.SelectedNavItem.PanelObject == panel)
            {
                this.buttonApply.Visible = false;
            }
        }

        /// <summary>
        /// Hides the defaults button.
        /// </summary>
        /// <param name="panel">The parent panel for the button.</param>
        public void HideDefaultsButton(ConsolePanel panel)
        {
            if (panel != null && this.SelectedNavItem != null &&
                this.SelectedNavItem.PanelObject == panel)
            {
                this.buttonDefaults.Visible = false;
            }
        }

        #endregion

        #endregion

        #region Public Virtual Methods

        /// <summary>
        /// Activate event
        /// </summary>
        protected override void OnActivatingPanel()
        {
            // Resets both shared buttons each time a panel is activated, so a previous panel's
            // hidden or disabled state does not carry over. A panel that wants them hidden or
            // disabled must call the Hide or Enable methods again after this runs.
            this.buttonApply.Enabled = true;
            this.buttonDefaults.Enabled = true;
            this.buttonApply.Visible = true;
            this.buttonDefaults.Visible = true;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Fires when the apply button is clicked.
        /// </summary>
        /// <param name="sender">The object that fired the event.</param>
        /// <param name="e">An argument describing the event.</param>
        private void OnApplyClick(object sender, EventArgs e)
        {
            // Apply is forwarded only to a selected ConsolePanelLeftNavSettings. With no selection
            // or another panel type, the click does nothing.
            if (this.SelectedNavItem != null &&
                this.SelectedNavItem.PanelObject is ConsolePanelLeftNavSettings)
            {
                ((ConsolePanelLeftNavSettings)this.SelectedNavItem.PanelObject).OnApplyClick();
            }
        }

        /// <summary>
        /// Fires when the defaults button is clicked.
        /// </summary>
        /// <param name="sender">The object that fired the event.</param>
        /// <param name="e">An argument describing the event.</param>
        private void OnDefaultsClick(object sender, EventArgs e)
        {
            // Same forwarding rule as Apply: with no selection or a panel that is not
            // ConsolePanelLeftNavSettings, the click does nothing.
            if (this.SelectedNavItem != null &&
                this.SelectedNavItem.PanelObject is ConsolePanelLeftNavSettings)
            {
                ((ConsolePanelLeftNavSettings)this.SelectedNavItem.PanelObject).OnDefaultsClick();
            }
        }

        #endregion
    }
}
