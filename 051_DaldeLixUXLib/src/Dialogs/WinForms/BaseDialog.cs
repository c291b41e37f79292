using DaldeLix.UXLib.Controls;
using DaldeLix.UXLib.Notifications;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DaldeLix.UXLib.Dialogs.WinForms
{
    /// <summary>
    /// Base for fixed-size dialogs that size themselves to content: subclasses override
    /// ResizeClientArea to report their content height and call SetDefaultButtonHandler so button
    /// clicks set DialogResult and close.
    /// </summary>
    public class BaseDialog : BaseForm
    {
        /// <summary>
        /// Defines the locations that buttons can align to.
        /// </summary>
        public enum UXButtonAlignType
        {
            Right,
            Left,
            Center
        }

        private UXDialogButtons dialogButtons;
        private UXButtonAlignType buttonAlign;
        private readonly int buttonSpacing;
        private bool keepStatusVisible;
        /// <summary>
        /// True once the current left-button press has been handed to the system move loop.
        /// </summary>
        private bool bCapture;
        /// <summary>
        /// Count of shown buttons; it drives button layout and which default button may take focus.
        /// </summary>
        private int nButtons;
        /// <summary>
        /// The designer object for the <see cref="BaseDialog"/> dialog.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Panel panelTop;
        private DaldeLix.UXLib.Controls.UXLabel labelHeader;
        private System.Windows.Forms.Panel panelButtons;
        /// <summary>
        /// The third button of the dialog.
        /// </summary>
        protected UXButton button3;
        /// <summary>
        /// The second button of the dialog.
        /// </summary>
        protected UXButton button2;
        /// <summary>
        /// The first button of the dialog.
        /// </summary>
        protected UXButton button1;
        private System.Windows.Forms.Panel panelHeader;
        private System.Windows.Forms.PictureBox pictureBoxIcon;
        private System.Windows.Forms.Panel panelRight;
        private System.Windows.Forms.Panel panelLeft;
        /// <summary>
        /// Shown through a read-only, borderless, unfocusable TextBox rather than a label.
        /// </summary>
        private System.Windows.Forms.TextBox labelStatus;

        /// <summary>
        /// Creates an instance of the <see cref="BaseDialog"/> class.
        /// </summary>
        public BaseDialog()
        {
            InitializeComponent();

            HeaderText = string.Empty;
            IsSizable = false;
            Moveable = true;
            HeaderFont = UXClarity.Instance.DialogHeaderFont;
            HeaderText = string.Empty;
            HeaderTextColor = UXClarity.Instance.DialogHeaderTextColor;
            StatusFont = UXClarity.Instance.DialogPromptFont;
            // Empty text hides the status box; the ResizeForm call inside has no effect yet
            // because the handle is not created.
            StatusText = string.Empty;
            StatusTextColor = UXClarity.Instance.DialogPromptTextColor;
            ShowBorders = UXClarity.Instance.DialogShowBorders;
            base.BackColor = UXClarity.Instance.DialogBackColor;
            labelHeader.BackColor = BackColor;
            labelStatus.BackColor = BackColor;
            labelStatus.Visible = KeepStatusVisible;
            labelHeader.TextChanged += new EventHandler(this.OnHeaderTextChanged);
            button1.IsPrimary = true;
            button1.TextChanged += new EventHandler(this.OnButtonTextChanged);
            button2.TextChanged += new EventHandler(this.OnButtonTextChanged);
            button3.TextChanged += new EventHandler(this.OnButtonTextChanged);
            // Gap in pixels between adjacent buttons, used by all three alignments.
            buttonSpacing = 10;
            PictureImage = null;
            Icon = UXIcons.Instance.DialogIcon;
            // Theme versions before V2 get the Torritix color scheme, later ones the flat scheme.
            UXButton.ColorScheme scheme = (UXClarity.Instance.Version < UXClarity.ClarityVersion.Clarity4) ? UXButton.ColorScheme.Torritix : UXButton.ColorScheme.Flat;
            button1.Scheme = scheme;
            button2.Scheme = scheme;
            button3.Scheme = scheme;
        }

        /// <summary>
        /// Gets or sets the background color for the control.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color BackColor
        {
            get { return base.BackColor; }
            // Later color changes reach the status box; the header label keeps the color copied to
            // it in the constructor.
            set { base.BackColor = labelStatus.BackColor = value; }
        }

        /// <summary>
        /// Gets the <see cref="UXButton"/> instance that is configured as button 1, of how many
        /// configured on the dialog.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UXButton Button1
        {
            get { return this.button1; }
        }

        /// <summary>
        /// Gets the <see cref="UXButton"/> instance that is configured as button 2, of how many
        /// configured on the dialog.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UXButton Button2
        {
            get { return this.button2; }
        }

        /// <summary>
        /// Gets the <see cref="UXButton"/> instance that is configured as button 3, of how many
        /// configured on the dialog.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UXButton Button3
        {
            get { return this.button3; }
        }

        /// <summary>
        /// Gets or sets the displayed text on the first button.
        /// </summary>
        [Localizable(true)]
        public string Button1Text
        {
            get { return button1.Text; }
            set { button1.Text = value; PositionButtons(); }
        }

        /// <summary>
        /// Gets or sets the displayed text on the second button.
        /// </summary>
        [Localizable(true)]
        public string Button2Text
        {
            get { return button2.Text; }
            set { button2.Text = value; PositionButtons(); }
        }

        /// <summary>
        /// Gets or sets the displayed text on the third button.
        /// </summary>
        [Localizable(true)]
        public string Button3Text
        {
            get { return button3.Text; }
            set { button3.Text = value; PositionButtons(); }
        }

        /// <summary>
        /// Gets or sets the how individual buttons are aligned within the lower button panel of
        /// the dialog.
        /// </summary>
        public UXButtonAlignType ButtonAlignment
        {
            get { return buttonAlign; }
            set
            {
                buttonAlign = value;
                PositionButtons();
            }
        }

        /// <summary>
        /// Gets or sets the which of the buttons, <see cref="Button1"/>, <see cref="Button2"/>, or
        /// <see cref="Button3"/> is to be the default button, and given focus when the dialog is
        /// shown.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UXDialogDefaultButton DefaultButton { get; set; }

        /// <summary>
        /// Gets or sets the standard button configuration for the dialog that controls
        /// the number of visible buttons, of how many (<see cref="Button1"/>, <see
        /// cref="Button2"/>, and <see cref="Button3"/>), and the text for each button.
        /// </summary>
        public UXDialogButtons DialogButtons
        {
            get { return dialogButtons; }
            set
            {
                dialogButtons = value;
                InitButtons();
            }
        }

        /// <summary>
        /// Gets a <see cref="Font"/> instance with the font for the header text.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public System.Drawing.Font HeaderFont
        {
            get { return labelHeader.Font; }
            private set { labelHeader.Font = value; }
        }

        /// <summary>
        /// Gets or sets text to be displayed in the header area of the dialog.
        /// </summary>
        [Localizable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Description("Sets the header text.")]
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string HeaderText
        {
            get { return labelHeader.Text; }
            // The header text also becomes the form's caption text.
            set { labelHeader.Text = Text = value; }
        }

        /// <summary>
        /// Gets the header text color in the dialog.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color HeaderTextColor
        {
            get { return labelHeader.ForeColor; }
            private set { labelHeader.ForeColor = value; }
        }

        /// <summary>
        /// Gets or sets a bool indicating whether footer status text display should be
        /// forced as visible, when the control has empty text.
        /// </summary>
        public bool KeepStatusVisible
        {
            get { return keepStatusVisible; }
            protected set
            {
                keepStatusVisible = value;
                // Turning the flag off hides the status box only when it has no text; neither
                // branch resizes the form.
                if (keepStatusVisible && !labelStatus.Visible)
                {
                    labelStatus.Visible = true;
                }
                else if (!keepStatusVisible && labelStatus.Visible && string.IsNullOrEmpty(StatusText))
                {
                    labelStatus.Visible = false;
                }
            }
        }

        /// <summary>
        /// Gets or sets the boolean value that allows dialog form to be moveable.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always), Browsable(true), DefaultValue(true), Category("Behavior"), Description("Allows dialog to be moveable.")]
        public bool Moveable { get; set; }

        /// <summary>
        /// Gets or sets an <see cref="Image"/> for the dialog header. This image is displayed
        /// adjacent to the header text.
        /// </summary>
        public Image PictureImage
        {
            get { return pictureBoxIcon.Image; }
            set
            {
                pictureBoxIcon.Image = value;
                // A null image hides the picture box, but the header layout still reserves its
                // width.
                pictureBoxIcon.Visible = (value != null);
            }
        }

        /// <summary>
        /// Gets a <see cref="Font"/> instance with the font used in the status display.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Font StatusFont
        {
            get { return labelStatus.Font; }
            private set { labelStatus.Font = value; }
        }

        /// <summary>
        /// Gets or sets text to be displayed in the bottom status area of the dialog.
        /// </summary>
        [Localizable(true)]
        public string StatusText
        {
            get { return labelStatus.Text; }

            set
            {
                labelStatus.Text = value;
                bool oldVisible = labelStatus.Visible;
                var oldSize = labelStatus.Size;
                bool valid = !string.IsNullOrEmpty(value);
                Size newSize = Size.Empty;

                if (valid)
                {
                    // Text wraps to the form width minus the side panels and form padding, e.g.
                    // 400 - 20 - 20 - 10 - 10 = 340 pixels.
                    int width = Width - panelRight.Width - panelLeft.Width - Padding.Right - Padding.Left;
                    // The height bound of int.MaxValue lets the text wrap to as many lines as it
                    // needs at the given width.
                    SizeF sizef;
                    using (Graphics g = CreateGraphics())
                    {
                        sizef = g.MeasureString(labelStatus.Text, labelStatus.Font, new Size(width, int.MaxValue));
                    }
                    newSize = new Size((int)sizef.Width, (int)sizef.Height + labelStatus.Padding.Top + labelStatus.Padding.Bottom);
                }

                // The form is resized only when visibility or measured height changes, so text
                // that wraps to the same number of lines costs no relayout.
                if (oldVisible != valid || oldSize.Height != newSize.Height)
                {
                    labelStatus.Size = newSize;
                    labelStatus.Visible = valid;
                    // ResizeForm reads the status box's Visible and Height, so both are set before
                    // it is called.
                    ResizeForm();
                }
            }
        }

        /// <summary>
        /// Gets the <see cref="Color"/> instance with a color for the status text displayed in the
        /// dialog.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color StatusTextColor
        {
            get { return labelStatus.ForeColor; }
            private set { labelStatus.ForeColor = value; Invalidate(); }
        }

        /// <summary>
        /// This property is deprecated, and has been replaced by automatic behavior. The label
        /// displays text if the <see cref="StatusText"/> is a valid string or when
        /// the <see cref="KeepStatusVisible"/> is set to true.
        /// </summary>
        [Obsolete("ShowStatusText property is automatic has been removed")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected bool ShowStatusText { get; set; } = false;

        /// <summary>
        /// Maps form <see cref="DialogResult"/> values to <see
        /// cref="UXDialogResult"/> values.
        /// </summary>
        public static UXDialogResult MapResult(DialogResult result)
        {
            // Values with no counterpart map to None.
            switch (result)
            {
                case DialogResult.Abort:
                    return UXDialogResult.Abort;
                case DialogResult.Cancel:
                    return UXDialogResult.Cancel;
                case DialogResult.Ignore:
                    return UXDialogResult.Ignore;
                case DialogResult.No:
                    return UXDialogResult.No;
                case DialogResult.None:
                    return UXDialogResult.None;
                case DialogResult.OK:
                    return UXDialogResult.Ok;
                case DialogResult.Retry:
                    return UXDialogResult.Retry;
                case DialogResult.Yes:
                    return UXDialogResult.Yes;
                case (DialogResult)10: // TryAgain, which .NET Framework's enum lacks
                    return UXDialogResult.TryAgain;
                case (DialogResult)11: // Continue
                    return UXDialogResult.Continue;
                default:
                    return UXDialogResult.None;
            }
        }

        /// <summary>
        /// Sets the number of the total buttons
        /// <para>Use (0) to completely hide the bottom button panel</para>
        /// </summary>
        /// <param name="count">number of buttons to display, 0-3.</param>
        public void SetNumberOfButtons(int count)
        {
            nButtons = count;

            // Any count of 3 or more shows all three buttons; zero or a negative count hides them
            // and the panel, and PositionButtons then moves nothing.
            button3.Visible = (nButtons >= 3);
            button2.Visible = (nButtons >= 2);
            button1.Visible = (nButtons >= 1);

            panelButtons.Visible = (nButtons > 0);
            PositionButtons();
        }

        /// <summary>
        /// Resizes the form when the client area changes.
        /// </summary>
        protected virtual int ResizeClientArea(System.Drawing.Point clientLocation, System.Drawing.Size clientSize)
        {
            return clientSize.Height;
        }

        /// <summary>
        /// Resizes the form for text changes and other properties.
        /// </summary>
        protected void ResizeForm()
        {
            // Resizing waits until the handle exists, is skipped in the designer and when
            // minimized or maximized; OnFormLoad calls it once the form is created.
            if (this.Created && !this.DesignMode && this.WindowState == FormWindowState.Normal)
            {
                // Default client area to the middle portion of the dialog.
                Point clientLocation = new Point(panelLeft.Location.X + panelLeft.Width, panelHeader.Location.Y + panelHeader.Height);
                // The client area is the band between the side panels and between the header
                // bottom and the button panel top.
                Size clientSize = new Size(panelRight.Location.X - clientLocation.X, (panelButtons.Top - clientLocation.Y));

                // Get the new form dimension from the client arena.
                int nNewHeight = this.ResizeClientArea(clientLocation, clientSize);
                // The fixed strips are added back, e.g. 120 client + 10 top + 40 header + 35
                // buttons + 10 bottom + 0 padding = 215.
                nNewHeight += (panelTop.Height + panelHeader.Height + panelButtons.Height + panelBottom.Height + Padding.Top + Padding.Bottom);
                if (labelStatus.Visible)
                {
                    nNewHeight += this.labelStatus.Height;
                }

                // Setting Size only on change avoids needless resize and layout events.
                if (nNewHeight != this.Height)
                {
                    this.Size = new System.Drawing.Size(this.Width, nNewHeight);
                }
            }
        }

        /// <summary>
        /// Sets the handler for buttons in the bottom panel.
        /// </summary>
        protected void SetDefaultButtonHandler()
        {
            // The handlers are not attached in the constructor, so buttons only close the dialog
            // through this path once a subclass calls this; each call attaches one more handler
            // per button.
            button1.Click += new EventHandler(this.OnButtonClick);
            button2.Click += new EventHandler(this.OnButtonClick);
            button3.Click += new EventHandler(this.OnButtonClick);
        }

        #region Private Methods

        /// <summary>
        /// Initializes the button(s) that have been configured for the dialog.
        /// </summary>
        private void InitButtons()
        {
            // Buttons the configuration does not use keep their earlier Text and Tag; they are
            // only hidden through SetNumberOfButtons.
            switch (dialogButtons)
            {
                case UXDialogButtons.AbortRetryIgnore:
                    button1.Text = Resources.strMessageBoxButtonAbort;
                    button1.Tag = DialogResult.Abort;
                    button2.Text = Resources.strMessageBoxButtonRetry;
                    button2.Tag = DialogResult.Retry;
                    button3.Text = Resources.strMessageBoxButtonIgnore;
                    button3.Tag = DialogResult.Ignore;
                    nButtons = 3;
                    break;

                case UXDialogButtons.Ok:
                    button1.Text = Resources.strMessageBoxButtonOK;
                    button1.Tag = DialogResult.OK;
                    nButtons = 1;
                    break;

                case UXDialogButtons.OkCancel:
                    button1.Text = Resources.strMessageBoxButtonOK;
                    button1.Tag = DialogResult.OK;
                    button2.Text = Resources.strMessageBoxButtonCancel;
                    button2.Tag = DialogResult.Cancel;
                    // A button with DialogResult set closes a modal form with that result on
                    // click, without the Click handler.
                    button2.DialogResult = DialogResult.Cancel;
                    nButtons = 2;
                    break;

                case UXDialogButtons.RetryCancel:
                    button1.Text = Resources.strMessageBoxButtonRetry;
                    button1.Tag = DialogResult.Retry;
                    button2.Text = Resources.strMessageBoxButtonCancel;
                    button2.Tag = DialogResult.Cancel;
                    button2.DialogResult = DialogResult.Cancel;
                    nButtons = 2;
                    break;

                case UXDialogButtons.YesNo:
                    button1.Text = Resources.strMessageBoxButtonYes;
                    button1.Tag = DialogResult.Yes;
                    button2.Text = Resources.strMessageBoxButtonNo;
                    button2.Tag = DialogResult.No;
                    nButtons = 2;
                    break;

                case UXDialogButtons.YesNoCancel:
                    button1.Text = Resources.strMessageBoxButtonYes;
                    button1.Tag = DialogResult.Yes;
                    button2.Text = Resources.strMessageBoxButtonNo;
                    button2.Tag = DialogResult.No;
                    button3.Text = Resources.strMessageBoxButtonCancel;
                    button3.Tag = DialogResult.Cancel;
                    button3.DialogResult = DialogResult.Cancel;
                    nButtons = 3;
                    break;
                default:
                    // Unknown configurations show no buttons and hide the whole button panel.
                    nButtons = 0;
                    break;
            }
            this.SetNumberOfButtons(nButtons);
        }

        /// <summary>
        /// Handles the click event of the buttons (<see cref="Button1"/>,
        /// <see cref="Button2"/> and <see cref="Button3"/>) in the bottom strip of the dialog.
        /// </summary>
        private void OnButtonClick(object sender, EventArgs e)
        {
            // Tag must hold a boxed DialogResult, as InitButtons assigns; unboxing an unset (null)
            // Tag throws, so this handler needs a configuration from DialogButtons or tags set by
            // the caller.
            this.DialogResult = (DialogResult)((UXButton)sender).Tag;
            this.Close();
        }

        /// <summary>
        /// Event handler triggered when a button text is changed and repositions the buttons.
        /// </summary>
        private void OnButtonTextChanged(object sender, EventArgs e)
        {
            this.PositionButtons();
        }

        /// <summary>
        /// Event handler triggered when the panel is resized and invokes repositioning of buttons.
        /// </summary>
        private void OnButtonPanelResize(object sender, EventArgs e)
        {
            this.PositionButtons();
        }

        private void OnFormLoad(object sender, EventArgs e)
        {
            this.ResizeForm();

            // The count check means a default of Button2 or Button3 falls back to button1 when
            // that button is not shown.
            if (nButtons > 2 && DefaultButton == UXDialogDefaultButton.Button3)
            {
                button3.Focus();
                button3.IsPrimary = true;
            }
            else if (nButtons > 1 && DefaultButton == UXDialogDefaultButton.Button2)
            {
                button2.Focus();
                button2.IsPrimary = true;
            }
            else
            {
                button1.Focus();
                button1.IsPrimary = true;
            }

            // With no parent the dialog centers on the screen instead.
            if (Parent != null)
            {
                this.CenterToParent();
            }
            else
            {
                CenterToScreen();
            }
        }

        /// <summary>
        /// Event handler triggered when the text for the header is updated which controls resizing
        /// of the dialog.
        /// </summary>
        private void OnHeaderTextChanged(object sender, EventArgs e)
        {
            // The icon width is taken off whether or not the icon is visible.
            int width = panelHeader.Width - panelHeader.Padding.Left - panelHeader.Padding.Right - pictureBoxIcon.Width;
            SizeF size;
            using (Graphics g = CreateGraphics())
            {
                size = g.MeasureString(labelHeader.Text, labelHeader.Font, new Size(width, int.MaxValue));
            }
            // The header is never shorter than the icon box, even with a single line of text or
            // with no image.
            if (size.Height < pictureBoxIcon.Height)
            {
                size.Height = pictureBoxIcon.Height;
            }
            // Only the header panel is resized here; the form height follows at the next
            // ResizeForm call, such as the one on load.
            panelHeader.Size = new Size(panelHeader.Width, (int)size.Height);
        }

        /// <summary>
        /// Event handler to move form when mouse down event is captured.
        /// </summary>
        private void OnTopPanelMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                bCapture = false;
            }
        }

        /// <summary>
        /// Event handler when the mouse up event is captued.
        /// </summary>
        private void OnTopPanelMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                bCapture = false;
            }
        }

        /// <summary>
        /// Event handler when the mouse move event is captued.
        /// </summary>
        private void OnTopPanelMouseMove(object sender, MouseEventArgs e)
        {
            if (this.Moveable)
            {
                // Only a left-button drag starts the move, and only once per press while bCapture
                // is false.
                if (e.Button == MouseButtons.Left && !bCapture)
                {
                    const uint WM_NCLBUTTONDOWN = 0x00A1;
                    const int HTCAPTION = 0x0002;

                    // The top panel holds the mouse capture from the button press, so it is
                    // released before the system takes over the drag.
                    WinApi.NativeMethods.ReleaseCapture();
                    // Posting WM_NCLBUTTONDOWN with HTCAPTION makes Windows treat the press as a
                    // press on the title bar, so the system runs its own move loop and drags the
                    // form for as long as the button is held.
                    WinApi.NativeMethods.SendMessage(Handle, WM_NCLBUTTONDOWN, HTCAPTION, IntPtr.Zero);
                    // Set so further move events during the same press do not start the move loop
                    // again; it is cleared on mouse up or down.
                    bCapture = true;
                }
            }
        }

        /// <summary>
        /// Sets the buttons to specified alignment.
        /// </summary>
        private void PositionButtons()
        {
            switch (buttonAlign)
            {
                case UXButtonAlignType.Center:
                    this.PositionButtonsToCenter();
                    break;

                case UXButtonAlignType.Left:
                    this.PositionButtonsToLeft();
                    break;

                case UXButtonAlignType.Right:
                    this.PositionButtonsToRight();
                    break;
            }
        }

        /// <summary>
        /// Positions the buttons in the center of the button area.
        /// </summary>
        private void PositionButtonsToCenter()
        {
            var rect = panelButtons.Bounds;
            // The first button's current Y is kept as the row for all buttons; alignment only
            // moves them horizontally.
            int dw = button1.Location.Y;
            int cx = rect.Width / 2;

            switch (nButtons)
            {
                case 3:
                    // Example: panel width 300, three 80-pixel buttons and spacing 10 give a total
                    // of 260, so cx = 150 - 130 = 20 and the buttons start at 20, 110 and 200.
                    cx -= (button1.Width + button2.Width + button3.Width + (buttonSpacing * 2)) / 2;
                    button1.Location = new Point(cx, dw);
                    button2.Location = new Point(button1.Location.X + button1.Width + buttonSpacing, dw);
                    button3.Location = new Point(button2.Location.X + button2.Width + buttonSpacing, dw);
                    break;

                case 2:
                    cx -= (button1.Width + button2.Width + buttonSpacing) / 2;
                    button1.Location = new Point(cx, dw);
                    button2.Location = new Point(button1.Location.X + button1.Width + buttonSpacing, dw);
                    break;

                case 1:
                    cx -= button1.Width / 2;
                    button1.Location = new Point(cx, dw);
                    break;
            }
        }

        /// <summary>
        /// Positions the buttons to the left edge of the button area.
        /// </summary>
        private void PositionButtonsToLeft()
        {
            int dw = button1.Location.Y;
            switch (nButtons)
            {
                case 3:
                    // Left alignment starts at the panel's left edge with no margin.
                    button1.Location = new Point(0, dw);
                    button2.Location = new Point(button1.Location.X + button1.Width + buttonSpacing, dw);
                    button3.Location = new Point(button2.Location.X + button2.Width + buttonSpacing, dw);
                    break;

                case 2:
                    button1.Location = new Point(0, dw);
                    button2.Location = new Point(button1.Location.X + button1.Width + buttonSpacing, dw);
                    break;

                case 1:
                    button1.Location = new Point(0, dw);
                    break;
            }
        }

        /// <summary>
        /// Positions the buttons to the right edge of the button area.
        /// </summary>
        private void PositionButtonsToRight()
        {
            var rect = panelButtons.Bounds;
            int dw = button1.Location.Y;
            switch (nButtons)
            {
                case 3:
                    // Laid out from the right edge backwards so the highest-numbered visible
                    // button sits at the edge, e.g. width 300 and 80-pixel buttons put button3 at
                    // 220, button2 at 130 and button1 at 40.
                    button3.Location = new Point(rect.Width - button3.Width, dw);
                    button2.Location = new Point(button3.Location.X - button2.Width - buttonSpacing, dw);
                    button1.Location = new Point(button2.Location.X - button1.Width - buttonSpacing, dw);
                    break;

                case 2:
                    button2.Location = new Point(rect.Width - button2.Width, dw);
                    button1.Location = new Point(button2.Location.X - button1.Width - buttonSpacing, dw);
                    break;

                case 1:
                    button1.Location = new Point(rect.Width - button1.Width, dw);
                    break;
            }
        }

        #endregion
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in this class, so the check covers the null case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the WinForms Designer code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseDialog));
            this.panelHeader = new System.Windows.Forms.Panel();
            this.labelHeader = new DaldeLix.UXLib.Controls.UXLabel();
            this.pictureBoxIcon = new System.Windows.Forms.PictureBox();
            this.panelTop = new System.Windows.Forms.Panel();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.button3 = new DaldeLix.UXLib.Controls.UXButton();
            this.button2 = new DaldeLix.UXLib.Controls.UXButton();
            this.button1 = new DaldeLix.UXLib.Controls.UXButton();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.panelLeft = new System.Windows.Forms.Panel();
            this.panelRight = new System.Windows.Forms.Panel();
            this.labelStatus = new System.Windows.Forms.TextBox();
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).BeginInit();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            this.panelHeader.Controls.Add(this.labelHeader);
            this.panelHeader.Controls.Add(this.pictureBoxIcon);
            resources.ApplyResources(this.panelHeader, "panelHeader");
            this.panelHeader.Name = "panelHeader";
            this.labelHeader.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelHeader, "header");
            this.labelHeader.Name = "header";
            this.labelHeader.UseCompatibleTextRendering = true;
            resources.ApplyResources(this.pictureBoxIcon, "pictureBoxIcon");
            this.pictureBoxIcon.Name = "pictureBoxIcon";
            this.pictureBoxIcon.TabStop = false;
            this.panelTop.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.panelTop, "panelTop");
            this.panelTop.Name = "panelTop";
            this.panelTop.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnTopPanelMouseDown);
            this.panelTop.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnTopPanelMouseMove);
            this.panelTop.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnTopPanelMouseUp);
            this.panelButtons.BackColor = System.Drawing.Color.Transparent;
            this.panelButtons.Controls.Add(this.button3);
            this.panelButtons.Controls.Add(this.button2);
            this.panelButtons.Controls.Add(this.button1);
            resources.ApplyResources(this.panelButtons, "panelButtons");
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Resize += new System.EventHandler(this.OnButtonPanelResize);
            resources.ApplyResources(this.button3, "button3");
            this.button3.Name = "button3";
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.panelBottom.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.Name = "panelBottom";
            this.panelLeft.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.panelLeft, "panelLeft");
            this.panelLeft.Name = "panelLeft";
            this.panelRight.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.panelRight, "panelRight");
            this.panelRight.Name = "panelRight";
            this.labelStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(34)))), ((int)(((byte)(36)))));
            this.labelStatus.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.labelStatus, "labelStatus");
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.ReadOnly = true;
            this.labelStatus.TabStop = false;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(34)))), ((int)(((byte)(36)))));
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.panelHeader);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panelLeft);
            this.Controls.Add(this.panelRight);
            this.Name = "BaseDialog";
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.panelHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).EndInit();
            this.panelButtons.ResumeLayout(false);
            this.panelButtons.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
