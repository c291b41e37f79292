/*
 * Draws an application header strip with two groups. On the left is a docked row of logo or back
 * button, divider, header label and drop-down arrow. On the right are a user picture, a user name
 * and a UXWindowControls block. The constructor builds the children, applies a color scheme that
 * pushes colors and images into them, and wires child clicks to the masthead's public events.
 * RepositionControls lays out the right-hand group from the right edge leftwards and runs again
 * after every text, window-button or size change. Left-button drags and double clicks act on the
 * parent form's window through WinApi.
 */
namespace DaldeLix.UXLib.Controls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Within this class, properties with protected setters are written only by the Scheme setter
    /// and SetHomeMode; they are hidden from the designer so that scheme-derived values are not
    /// serialized.
    /// </summary>
    public class UXMasthead : UserControl
    {
        /// <summary>
        /// Set once the current left-button drag has been handed to the parent form, so OnMouseMove
        /// sends its message only once per press; OnMouseDown and OnMouseUp clear it.
        /// </summary>
        private bool bCapture;
        /// <summary>
        /// Read only by SetHomeMode, so a new value changes logo and back-button visibility only at
        /// the next SetHomeMode call.
        /// </summary>
        private bool backButtonAlwaysReplacesLogo;
        private IContainer components;

        private ToolTip toolTip1;

        private Label labelUserName;
        private Label labelHeader;

        private PictureBox pictureBoxUser;
        private UXWindowControls uxWindowControls;
        private UXPictureBox ctlDivider;
        private UXImageButton buttonBack;
        private UXDropDownArrow buttonDropDown;
        private PictureBox pictureBoxLogo;

        /// <summary>
        /// Backing value for Scheme; OnLabelClick reads it through the property to decide whether
        /// header clicks open the drop-down.
        /// </summary>
        private ColorScheme scheme;

        /// <summary>
        /// Each event below is raised by a private handler that re-raises a child control's event,
        /// passing the child's sender rather than the masthead; nothing is raised when there are no
        /// subscribers.
        /// </summary>
        public event EventHandler BackButtonClick;

        public event EventHandler CloseButtonClick;

        public event EventHandler DropDownButtonClick;

        public event EventHandler GearButtonClick;

        public event EventHandler HelpButtonClick;

        public event EventHandler MinimizeButtonClick;

        public event EventHandler MaximizeButtonClick;

        public event EventHandler RestoreButtonClick;

        /// <summary>
        /// Uses Clarity3, which matches the DefaultValue declared on Scheme.
        /// </summary>
        public UXMasthead()
            : this(ColorScheme.Clarity3)
        {

        }

        public UXMasthead(ColorScheme scheme)
        {
            // User painting with transparent back color support lets the children, most set to
            // Transparent in InitializeComponent, show the scheme background.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            this.InitializeComponent();

            #region Initialize Control Properties

#pragma warning disable CS8625 // Cannot convert null literal to non-nullable reference type.
            this.Text = string.Empty;
#pragma warning restore CS8625 // Cannot convert null literal to non-nullable reference type.
            // Double buffering reduces flicker when the scheme or layout forces a repaint.
            this.DoubleBuffered = true;

            // These fonts replace the designer fonts; both labels auto-size, so their widths
            // follow the font and text, and RepositionControls reads those widths.
            this.labelUserName.Font = UXFonts.Instance.GetMuseoSansForTorritixFont(10, FontStyle.Regular, GraphicsUnit.Point);
            this.labelHeader.Font = UXFonts.Instance.GetMuseoSansForTorritixFont(14, FontStyle.Regular, GraphicsUnit.Point);

            // Header clicks go through OnLabelClick, which passes them on only under the
            // conditions it checks.
            this.labelHeader.Click += new EventHandler(this.OnLabelClick);
            // The back button and drop-down arrow stay hidden until SetHomeMode turns on the
            // non-home layout.
            this.buttonBack.Visible = false;
            this.buttonBack.BackColor = System.Drawing.Color.Transparent;
            this.buttonDropDown.Visible = false;
            // Setting Scheme writes colors and images into the children, and through the
            // UserNameColor setter also runs a first RepositionControls.
            this.Scheme = scheme;
            this.AppIcon = Resources.Torritix_Logo_Wht;
#pragma warning disable CS8625 // Cannot convert null literal to non-nullable reference type.
            // AutomationId is only stored; nothing in this class reads it.
            this.AutomationId = string.Empty;
#pragma warning restore CS8625 // Cannot convert null literal to non-nullable reference type.

            // Event wiring and the first layout pass run only outside design mode.
            if (!this.DesignMode)
            {
#pragma warning disable CS8625 // Cannot convert null literal to non-nullable reference type.
                this.UserNameText = string.Empty;
#pragma warning restore CS8625 // Cannot convert null literal to non-nullable reference type.
                // Mouse handlers go on these children as well, so a press or drag that starts on
                // the header, user name or pictures acts like one on the strip background.
                this.AddMouseEvents(this.labelHeader);
                this.AddMouseEvents(this.labelUserName);
                this.AddMouseEvents(this.pictureBoxUser);
                this.AddMouseEvents(this.pictureBoxLogo);
                // Window-control button clicks are relayed through the private handlers to this
                // control's public events.
                this.uxWindowControls.CloseButtonClick += new EventHandler(this.OnCloseButtonClick);
                this.uxWindowControls.HelpButtonClick += new EventHandler(this.OnHelpButtonClick);
                this.uxWindowControls.GearButtonClick += new EventHandler(this.OnGearButtonClick);
                this.uxWindowControls.MaximizeButtonClick += new EventHandler(this.OnMaximizeButtonClick);
                this.uxWindowControls.MinimizeButtonClick += new EventHandler(this.OnMinimizeButtonClick);
                this.uxWindowControls.RestoreButtonClick += new EventHandler(this.OnRestoreButtonClick);

                this.RepositionControls();
            }

            #endregion
        }

        #region Public Properties

        /// <summary>
        /// A null value clears the logo image; the setter does not change its visibility.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(null)]
        [Description("Sets the application icon to use in the masthead.")]
        public Image? AppIcon 
        {
            get { return this.pictureBoxLogo.Image; }
            set { this.pictureBoxLogo.Image = value; }
        }
        /// <summary>
        /// Written by SetHomeMode: visible only in home mode and only when
        /// BackButtonAlwaysReplacesLogo is false.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AppIconVisible 
        {
            get { return this.pictureBoxLogo.Visible; }
            protected set { this.pictureBoxLogo.Visible = value; }
        }

        [Bindable(true)]
        [Category("Data")]
        [DefaultValue("")]
        [Description("Sets the user-defined data used for automation testing purposes.")]
        [Localizable(false)]
        [TypeConverter(typeof(StringConverter))]
        public object? AutomationId { get; set; }

        /// <summary>
        /// The setter only invalidates; visibility of the logo and back button does not change
        /// until SetHomeMode is called again.
        /// </summary>
        [DefaultValue(false)]
        public bool BackButtonAlwaysReplacesLogo
        {
            get { return this.backButtonAlwaysReplacesLogo; }
            set
            {
                this.backButtonAlwaysReplacesLogo = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// Maps to the back button's ImageHover image.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Image? BackButtonBrowsed 
        { 
            get { return this.buttonBack.ImageHover; }
            protected set { this.buttonBack.ImageHover = value; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Image? BackButtonImageNormal
        { 
            get { return this.buttonBack.ImageNormal;}
            protected set { this.buttonBack.ImageNormal = value; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Image? BackButtonImagePressed 
        { 
            get { return this.buttonBack.ImagePressed;}
            protected set { this.buttonBack.ImagePressed = value; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Padding BackButtonPadding 
        { 
            get { return this.buttonBack.Padding;}
            protected set { this.buttonBack.Padding = value; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool BackButtonVisible 
        { 
            get { return this.buttonBack.Visible;}
            protected set { this.buttonBack.Visible = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color BackColor // Not Exposed
        {
            // The setter discards every value, so the Scheme setter writes base.BackColor directly
            // to change the background.
            get { return base.BackColor; }
            set
            {
                // Overridden To Prevent Property From Be Written To Control
            }
        }

        /// <summary>
        /// The layout runs again after the flag changes, so the right-hand group stays aligned to
        /// the right edge with the window controls' current width.
        /// </summary>
        [DefaultValue(true)]
        public bool CloseBox 
        { 
            get { return this.uxWindowControls.CloseBox;}
            set
            { 
                this.uxWindowControls.CloseBox = value;
                this.RepositionControls();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Image? DividerImage 
        { 
            get { return this.ctlDivider.Image;}
            protected set { this.ctlDivider.Image = value; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool DividerVisible 
        { 
            get { return this.ctlDivider.Visible;}
            protected set { this.ctlDivider.Visible = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool DropDownButtonVisible 
        { 
            get { return this.buttonDropDown.Visible;}
            protected set { this.buttonDropDown.Visible = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color ForeColor // Not Exposed
        {
            get { return base.ForeColor; }
            set
            {
                // Overridden To Prevent Property From Be Written To Control
            }
        }

        /// <summary>
        /// The header label auto-sizes, and its right edge decides whether the user picture and
        /// name still fit, so the layout runs again on every change.
        /// </summary>
        [DefaultValue("")]
        public string HeaderText 
        { 
            get { return this.labelHeader.Text;}
            set 
            {
                this.labelHeader.Text = value;
                this.RepositionControls();
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color HeaderTextColor 
        { 
            get { return this.labelHeader.ForeColor;}
            protected set { this.labelHeader.ForeColor = value; }
        }

        [DefaultValue(true)]
        public bool HelpBox
        { 
            get { return this.uxWindowControls.HelpBox;}
            set
            { 
                this.uxWindowControls.HelpBox = value;
                this.RepositionControls();
            }
        }

        [DefaultValue(true)]
        public bool MaximizeBox 
        { 
            get { return this.uxWindowControls.MaximizeBox;}
            set
            { 
                this.uxWindowControls.MaximizeBox = value;
                this.RepositionControls();
            }
        }

        [DefaultValue(true)]
        public bool MinimizeBox 
        { 
            get { return this.uxWindowControls.MinimizeBox;}
            set
            { 
                this.uxWindowControls.MinimizeBox = value;
                this.RepositionControls();
            }
        }

        /// <summary>
        /// Read-only count taken from the window controls' gear menu.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int NumGearItems { get { return this.uxWindowControls.NumGearItems; } }

        [Localizable(false)]
        [Category("Appearance")]
        [DefaultValue(ColorScheme.Clarity3)]
        [Description("Sets the color scheme for the control.")]
        public ColorScheme Scheme
        {
            get { return this.scheme; }
            set
            {
                this.scheme = value;
                // Only Clarity4 has its own branch; Clarity3 and any other value cast to the enum
                // take the default branch.
                switch (this.scheme)
                {
                    case ColorScheme.Clarity4:
                        // Color Scheme Values
                        base.BackColor = Color.FromArgb(0, 125, 184);

                        // Back Button Image Values
                        this.BackButtonImageNormal = Resources.BackButtonNormal;
                        this.BackButtonImagePressed = Resources.BackButtonPress;
                        this.BackButtonBrowsed = Resources.BackButtonHover;
                        // Clarity4 pads the back button image differently from the default (0, 2,
                        // 0, 0).
                        this.BackButtonPadding = new Padding(8, 10, 8, 8);

                        // Misc.
                        this.DividerImage = Resources.WindowControlDivider;
                        // The divider is docked; hiding it in Clarity4 removes its 17-pixel width
                        // from the left row, so the header sits closer to the back button.
                        this.DividerVisible = false;
                        this.HeaderTextColor = Color.FromArgb(255, 255, 255);

                        // User Values
                        this.UserImage = Resources.WindowControlUserNormal;
                        this.UserNameColor = Color.FromArgb(255, 255, 255);

                        // Control Values
                        this.buttonDropDown.Scheme = UXDropDownArrow.ColorScheme.Clarity4;
                        // The inner controls have their own scheme enums: Clarity4 maps to
                        // Clarity4 here, and the default branch maps to DarkUI.
                        this.uxWindowControls.Scheme = UXWindowControls.ColorScheme.Clarity4;

                        break;

                    default:
                        // or Clarity3
                        // Color Scheme Values
                        base.BackColor = Color.FromArgb(32, 34, 36);

                        // Back Button Image Values
                        this.BackButtonImageNormal = Resources.BackButtonDarkUINormal;
                        this.BackButtonImagePressed = Resources.BackButtonDarkUIPress;
                        this.BackButtonBrowsed = Resources.BackButtonDarkUIHover;
                        this.BackButtonPadding = new Padding(0, 2, 0, 0);

                        // Misc.
                        this.DividerImage = Resources.WindowControlDividerDarkUI;
                        this.DividerVisible = true;
                        this.HeaderTextColor = Color.FromArgb(246, 246, 246);

                        // User Values
                        this.UserImage = Resources.WindowControlUserDarkUINormal;
                        this.UserNameColor = Color.FromArgb(170, 170, 170);

                        // Control Values
                        this.buttonDropDown.Scheme = UXDropDownArrow.ColorScheme.DarkUI;
                        this.uxWindowControls.Scheme = UXWindowControls.ColorScheme.DarkUI;

                        break;
                }

                // Repaints so the new base background color shows.
                this.Invalidate();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Image UserImage 
        { 
            get { return this.pictureBoxUser.Image;}
            protected set { this.pictureBoxUser.Image = value; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color UserNameColor 
        { 
            get { return this.labelUserName.ForeColor; }
            // The color itself changes no widths, but this setter is where a scheme change
            // triggers a layout pass.
            protected set
            { 
                this.labelUserName.ForeColor = value;
                this.RepositionControls();
            }
        }
        /// <summary>
        /// An empty or null name hides both the user picture and the name label on the next layout
        /// pass.
        /// </summary>
        [DefaultValue("")]
        public string UserNameText 
        { 
            get { return this.labelUserName.Text; }
            set
            { 
                this.labelUserName.Text = value;
                this.RepositionControls();
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Delegates to the window controls and returns whatever menu item they return, which may
        /// be null.
        /// </summary>
        public UXToolStripMenuItem? AddGearItem(string menuText, int menuPosition, EventHandler clickEvent)
        {
            return this.uxWindowControls.AddGearItem(menuText, menuPosition, clickEvent);
        }

        public void DeleteGearItem(ToolStripMenuItem menuItem)
        { 
            this.uxWindowControls.DeleteGearItem(menuItem);
        }

        /// <summary>
        /// Results: in home mode without the flag, the logo is shown and the back button and
        /// drop-down are hidden; outside home mode, the back button and drop-down are shown and the
        /// logo is hidden; with BackButtonAlwaysReplacesLogo set, the logo is never shown and the
        /// back button always is.
        /// </summary>
        public void SetHomeMode(bool bHome, string headerText)
        {
            this.SuspendLayout();
            this.AppIconVisible = bHome && !this.BackButtonAlwaysReplacesLogo;
            this.BackButtonVisible = !bHome || this.BackButtonAlwaysReplacesLogo;
            this.DropDownButtonVisible = !bHome;

            // A null or empty header keeps the current header text, so callers can switch mode
            // without restating it.
            if (!string.IsNullOrEmpty(headerText))
            {
                this.HeaderText = headerText;
            }

            // ResumeLayout applies the pending dock layout first, so RepositionControls then sees
            // the header's final bounds when it decides whether the user name fits.
            this.ResumeLayout();
            this.RepositionControls();
        }

        #endregion

        #region Protected Methods

        protected override
            void OnResize(EventArgs e) 
        { 
            // The base handler runs first so Width already holds the new size when the right-hand
            // group is placed.
            base.OnResize(e);
            this.RepositionControls();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Routes the three left-button drag handlers from a child to the same logic used for the
        /// strip itself.
        /// </summary>
        private
            void AddMouseEvents(Control ctl)
        {
            ctl.MouseDown += new MouseEventHandler(this.OnMouseDown);
            ctl.MouseMove += new MouseEventHandler(this.OnMouseMove);
            ctl.MouseUp += new MouseEventHandler(this.OnMouseUp);
        }

        /// <summary>
        /// Relays the back button's Click; sender is the back button.
        /// </summary>
        private void OnBackButtonClick(object? sender, EventArgs e)
        {
            if (this.BackButtonClick != null)
            {
                this.BackButtonClick(sender, e);
            }
        }
        
        private void OnCloseButtonClick(object? sender, EventArgs e)
        { 
            if (this.CloseButtonClick != null)
            { 
                this.CloseButtonClick(sender, e);
            }
        }
        
        /// <summary>
        /// A left double click with a parent form toggles its window between maximized and
        /// restored; other buttons, or no parent form, do nothing.
        /// </summary>
        private void OnDoubleClick(object? sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && this.ParentForm != null)
            {
                if (WinApi.IsMaximized(this.ParentForm.Handle))
                {
                    WinApi.RestoreWindow(this.ParentForm.Handle);
                }
                else
                {
                    WinApi.MaximizeWindow(this.ParentForm.Handle);
                }

                // The state is read again after the toggle rather than assumed, so the window
                // controls show the actual result.
                this.uxWindowControls.NotifyMaximized(WinApi.IsMaximized(this.ParentForm.Handle));
            }
        }

        private void OnDropDownButtonClick(object? sender, EventArgs e)
        { 
            if (this.DropDownButtonClick != null)
            { 
                this.DropDownButtonClick(sender, e);
            }
        }

        private void OnGearButtonClick(object? sender, EventArgs e)
        {
            if (this.GearButtonClick != null)
            { 
                this.GearButtonClick(sender, e);
            }
        }
        
        private void OnHelpButtonClick(object? sender, EventArgs e)
        {
            if (this.HelpButtonClick != null)
            {
                this.HelpButtonClick(sender, e);
            }
        }

        private void OnLabelClick(object? sender, EventArgs e)
        {
            // In Clarity3 a header click does nothing; in any other scheme it opens the drop-down,
            // but only while the arrow is visible, which SetHomeMode allows only outside home
            // mode.
            if (this.Scheme != ColorScheme.Clarity3
                && this.buttonDropDown.Visible)
            {
                this.OnDropDownButtonClick(sender, e);
            }
        }

        private void OnMaximizeButtonClick(object? sender, EventArgs e)
        {
            if (this.MaximizeButtonClick != null)
            {
                this.MaximizeButtonClick(sender, e);
            }
        }

        private void OnMinimizeButtonClick(object? sender, EventArgs e)
        {
            if (this.MinimizeButtonClick != null)
            { 
                this.MinimizeButtonClick(sender, e);
            }
        }
        
        /// <summary>
        /// A new left press starts a new drag, so the next move may send the message again.
        /// </summary>
        private void OnMouseDown(object? sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            { 
                this.bCapture = false;
            }
        }

        /// <summary>
        /// Only a move with the left button held and no message sent yet for this press does
        /// anything, and only when there is a parent form.
        /// </summary>
        private void OnMouseMove(object? sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (!this.bCapture)
                {
                    if (this.ParentForm != null)
                    {
                        // Mouse capture is released before the message is sent to the parent
                        // form's handle, and the flag is set after it so later moves in the same
                        // drag are ignored.
                        WinApi.NativeMethods.ReleaseCapture();
                        WinApi.NativeMethods.SendMessage(this.ParentForm.Handle, 161u, 2, IntPtr.Zero);
                        this.bCapture = true;
                    }
                }
            }
        }

        /// <summary>
        /// Releasing the left button ends the drag, clearing the flag for the next press.
        /// </summary>
        private void OnMouseUp(object? sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.bCapture = false;
            }
        }

        private void OnRestoreButtonClick(object? sender, EventArgs e)
        {
            if (this.RestoreButtonClick != null)
            {
                this.RestoreButtonClick(sender, e);
            }
        }

        /// <summary>
        /// Delegate type used to re-enter RepositionControls on the control's own thread.
        /// </summary>
        private delegate void RepositionControlsCallback();
        private void RepositionControls()
        {
            // When called from another thread, Invoke runs the method synchronously on the UI
            // thread, where InvokeRequired is false and the else branch does the work.
            if (this.InvokeRequired)
            {
                var d = new RepositionControlsCallback(this.RepositionControls);
#pragma warning disable CS8601 // Possible null reference assignment.
                this.Invoke(d, new object[0]);
#pragma warning restore CS8601 // Possible null reference assignment.
            }
            else
            {
                // Positions are chained right to left. For example, with Width 832 and window
                // controls 157 wide, they go at X 675; a 60-wide name label then goes at 615, and
                // the 26-wide user picture at 589.
                this.uxWindowControls.Location = new System.Drawing.Point(this.Width - this.uxWindowControls.Width, 0);
                this.labelUserName.Location = new System.Drawing.Point(this.uxWindowControls.Location.X - this.labelUserName.Width, 0);
                this.pictureBoxUser.Location = new System.Drawing.Point(this.labelUserName.Location.X - this.pictureBoxUser.Width, 0);

                // The user pair is shown only when there is a name and the header's right edge
                // plus a 10-pixel gap is left of the picture. Continuing the example, a header
                // ending at 300 gives 310 < 589, so both are shown; one ending at 580 hides them.
                bool bVisible = (!string.IsNullOrEmpty(this.labelUserName.Text)) && this.labelHeader.Bounds.Right + 10 < this.pictureBoxUser.Location.X;
                this.pictureBoxUser.Visible = bVisible;
                this.labelUserName.Visible = bVisible;
            }
        }

        #endregion

        #region Control Designer

#pragma warning disable CS8618
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the components container, which holds the tooltip; the base call then
            // disposes the control and its children.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UXMasthead));
            this.toolTip1 = new ToolTip(this.components);
            this.pictureBoxUser = new PictureBox();
            this.labelHeader = new Label();
            this.labelUserName = new Label();
            this.pictureBoxLogo = new PictureBox();
            this.buttonDropDown = new UXDropDownArrow();
            this.ctlDivider = new UXPictureBox();
            this.uxWindowControls = new UXWindowControls();
            this.buttonBack = new UXImageButton();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctlDivider)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxUser
            // 
            this.pictureBoxUser.Enabled = false;
            this.pictureBoxUser.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxUser.Image")));
            this.pictureBoxUser.Location = new System.Drawing.Point(581, 0);
            this.pictureBoxUser.Margin = new System.Windows.Forms.Padding(2);
            this.pictureBoxUser.Name = "pictureBoxUser";
            this.pictureBoxUser.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.pictureBoxUser.Size = new System.Drawing.Size(26, 43);
            this.pictureBoxUser.TabIndex = 34;
            this.pictureBoxUser.TabStop = false;
            // 
            // labelHeader
            // 
            this.labelHeader.AutoSize = true;
            this.labelHeader.BackColor = System.Drawing.Color.Transparent;
            this.labelHeader.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.labelHeader.ForeColor = System.Drawing.Color.White;
            this.labelHeader.Location = new System.Drawing.Point(67, 0);
            this.labelHeader.Margin = new System.Windows.Forms.Padding(0);
            this.labelHeader.MinimumSize = new System.Drawing.Size(0, 50);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Padding = new System.Windows.Forms.Padding(0, 7, 0, 0);
            this.labelHeader.Size = new System.Drawing.Size(0, 50);
            this.labelHeader.TabIndex = 11;
            this.labelHeader.UseCompatibleTextRendering = true;
            // 
            // labelUserName
            // 
            this.labelUserName.AutoSize = true;
            this.labelUserName.BackColor = System.Drawing.Color.Transparent;
            this.labelUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.labelUserName.ForeColor = System.Drawing.Color.White;
            this.labelUserName.Location = new System.Drawing.Point(607, 0);
            this.labelUserName.Margin = new System.Windows.Forms.Padding(0);
            this.labelUserName.Name = "labelUserName";
            this.labelUserName.Padding = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.labelUserName.Size = new System.Drawing.Size(0, 32);
            this.labelUserName.TabIndex = 13;
            this.labelUserName.UseCompatibleTextRendering = true;
            // 
            // pictureBoxLogo
            // 
            this.pictureBoxLogo.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxLogo.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBoxLogo.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLogo.Image")));
            this.pictureBoxLogo.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.Padding = new System.Windows.Forms.Padding(9, 3, 0, 0);
            this.pictureBoxLogo.Size = new System.Drawing.Size(50, 43);
            this.pictureBoxLogo.TabIndex = 112;
            this.pictureBoxLogo.TabStop = false;
            // 
            // buttonDropDown
            // 
            this.buttonDropDown.AutomationId = null;
            this.buttonDropDown.BackColor = System.Drawing.Color.Transparent;
            this.buttonDropDown.Dock = System.Windows.Forms.DockStyle.Left;
            this.buttonDropDown.Location = new System.Drawing.Point(67, 0);
            this.buttonDropDown.Name = "buttonDropDown";
            this.buttonDropDown.Scheme = UXDropDownArrow.ColorScheme.DarkUI;
            this.buttonDropDown.Size = new System.Drawing.Size(20, 43);
            this.buttonDropDown.TabIndex = 12;
            this.buttonDropDown.Text = "uxDropDownArrowDarkUI1";
            this.buttonDropDown.Click += new System.EventHandler(this.OnDropDownButtonClick);
            // 
            // ctlDivider
            // 
            this.ctlDivider.Dock = System.Windows.Forms.DockStyle.Left;
            this.ctlDivider.Location = new System.Drawing.Point(50, 0);
            this.ctlDivider.Name = "ctlDivider";
            this.ctlDivider.Padding = new System.Windows.Forms.Padding(5, 7, 8, 0);
            this.ctlDivider.Size = new System.Drawing.Size(17, 43);
            this.ctlDivider.TabIndex = 111;
            this.ctlDivider.TabStop = false;
            // 
            // uxWindowControls
            // 
            this.uxWindowControls.BackColor = System.Drawing.Color.Transparent;
            this.uxWindowControls.Location = new System.Drawing.Point(691, 0);
            this.uxWindowControls.Margin = new System.Windows.Forms.Padding(2);
            this.uxWindowControls.Name = "uxWindowControls";
            this.uxWindowControls.Padding = new System.Windows.Forms.Padding(18, 0, 8, 0);
            this.uxWindowControls.Scheme = UXWindowControls.ColorScheme.DarkUI;
            this.uxWindowControls.Size = new System.Drawing.Size(157, 43);
            this.uxWindowControls.TabIndex = 20;
            // 
            // buttonBack
            // 
            this.buttonBack.AutomationId = null;
            this.buttonBack.AutoSize = true;
            this.buttonBack.BackColor = System.Drawing.Color.Transparent;
            this.buttonBack.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonBack.Dock = System.Windows.Forms.DockStyle.Left;
            this.buttonBack.ImageDisabled = null;
            this.buttonBack.ImageHover = null;
            this.buttonBack.ImageNormal = null;
            this.buttonBack.ImagePressed = null;
            this.buttonBack.Location = new System.Drawing.Point(50, 0);
            this.buttonBack.Margin = new System.Windows.Forms.Padding(0);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.buttonBack.Size = new System.Drawing.Size(0, 43);
            this.buttonBack.TabIndex = 10;
            this.buttonBack.Click += new System.EventHandler(this.OnBackButtonClick);
            // 
            // UXMasthead
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(32, 34, 36);
            this.Controls.Add(this.uxWindowControls);
            this.Controls.Add(this.buttonDropDown);
            this.Controls.Add(this.labelHeader);
            this.Controls.Add(this.ctlDivider);
            this.Controls.Add(this.pictureBoxUser);
            this.Controls.Add(this.labelUserName);
            this.Controls.Add(this.buttonBack);
            this.Controls.Add(this.pictureBoxLogo);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "UXMasthead";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.Size = new System.Drawing.Size(832, 53);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.OnDoubleClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctlDivider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #pragma warning restore CS8618

        #endregion

        #region Public Enumerations

        /// <summary>
        /// Clarity3 is the first member and so the enum's default value, in line with the
        /// parameterless constructor and the DefaultValue on Scheme.
        /// </summary>
        public enum ColorScheme
        {
            Clarity3,
            Clarity4,
        }

        #endregion
    }
}
