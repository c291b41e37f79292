/*
 * Draws a row of caption buttons for a parent form: help, gears, a divider, minimize, restore,
 * maximize and close. Every button click goes through one shared handler. That handler raises the
 * matching event, drives the parent form through WinApi calls, and then resyncs the maximize and
 * restore pair from the form's real state. The Box properties show or hide single buttons, and
 * Scheme swaps the images of all buttons at once. Callers fill the gears menu with items ordered
 * by position, and the gears button stays hidden until the first item is added.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DaldeLix.UXLib.Controls
{
    [ToolboxItem(true)]
    public class UXWindowControls : UserControl
    {
        public enum ColorScheme
        {
            Clarity4,
            DarkUI,
            LightUI
        }

        /// <summary>
        /// Backing field only; the Scheme setter also reloads every image.
        /// </summary>
        private ColorScheme scheme;

        private bool helpBox;

        private bool minimizeBox;

        /// <summary>
        /// Read again by NotifyMaximized, so a disabled maximize button stays hidden after a
        /// restore.
        /// </summary>
        private bool maximizeBox;

        private bool closeBox;

        private IContainer components;

        private ToolTip toolTip1;

        /// <summary>
        /// Each item's Tag holds the int position passed to AddGearItem. The same menu is attached
        /// as the gears button's ContextMenuStrip and is also shown on a left click.
        /// </summary>
        private UXContextMenuStrip contextMenuStripGears;

        protected UXImageButton buttonGears;

        protected UXImageButton buttonMinimize;

        protected UXImageButton buttonRestore;

        protected UXImageButton buttonMaximize;

        protected UXImageButton buttonClose;

        protected UXPictureBox ctlDivider;

        protected UXImageButton buttonHelp;

        /// <summary>
        /// StringConverter lets the designer edit the value as text; the constructor sets empty,
        /// matching DefaultValue.
        /// </summary>
        [Bindable(BindableSupport.Yes)]
        [Category("Data")]
        [Description("Sets the user-defined data used for automation testing purposes.")]
        [DefaultValue("")]
        [Localizable(false)]
        [TypeConverter(typeof(StringConverter))]
        public object AutomationId { get; set; }

        /// <summary>
        /// Behavior is unchanged; the override exists only to keep the designer from serializing
        /// the value.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool AutoSize
        {
            get
            {
                return base.AutoSize;
            }
            set
            {
                base.AutoSize = value;
            }
        }

        /// <summary>
        /// Matches the transparent color set in the constructor, so the designer does not write it
        /// out.
        /// </summary>
        [DefaultValue(typeof(Color), "Transparent")]
        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
            }
        }

        /// <summary>
        /// Hosts can change these buttons directly, but setting Visible on them bypasses the Box
        /// flags and the divider rule.
        /// </summary>
        public UXImageButton ButtonClose => buttonClose;

        public UXImageButton ButtonGears => buttonGears;

        public UXImageButton ButtonHelp => buttonHelp;

        public UXImageButton ButtonMaximize => buttonMaximize;

        public UXImageButton ButtonMinimize => buttonMinimize;

        public UXImageButton ButtonRestore => buttonRestore;

        [DefaultValue(true)]
        public bool CloseBox
        {
            get
            {
                return closeBox;
            }
            set
            {
                closeBox = value;
                // The flag and the button's visibility are kept in step only through this setter.
                buttonClose.Visible = value;
            }
        }

        public UXPictureBox CtlDivider => ctlDivider;

        [DefaultValue(true)]
        public bool HelpBox
        {
            get
            {
                return helpBox;
            }
            set
            {
                helpBox = value;
                buttonHelp.Visible = value;
                // The divider shows if either neighbour is visible. For example, with HelpBox
                // false and no gear items, both are hidden and so is the divider.
                ctlDivider.Visible = buttonHelp.Visible || buttonGears.Visible;
            }
        }

        [DefaultValue(true)]
        public bool MaximizeBox
        {
            get
            {
                return maximizeBox;
            }
            set
            {
                maximizeBox = value;
                buttonMaximize.Visible = value;
            }
        }

        [DefaultValue(true)]
        public bool MinimizeBox
        {
            get
            {
                return minimizeBox;
            }
            set
            {
                minimizeBox = value;
                buttonMinimize.Visible = value;
            }
        }

        /// <summary>
        /// Counts every item in the gears menu, not only those added through AddGearItem.
        /// </summary>
        public int NumGearItems => contextMenuStripGears.Items.Count;

        [Localizable(false)]
        [Category("Appearance")]
        [DefaultValue(ColorScheme.Clarity4)]
        [Description("Sets the color scheme for the control.")]
        public ColorScheme Scheme
        {
            get
            {
                return scheme;
            }
            set
            {
                scheme = value;
                // The default branch serves Clarity4 and any value outside the enum. Each branch
                // sets the normal, pressed and hover images of all six buttons plus the divider
                // image.
                switch (value)
                {
                    case ColorScheme.DarkUI:
                        buttonClose.ImageNormal = global::DaldeLix.UXLib.Resources.WindowControlCloseDarkUINormal;
                        buttonClose.ImagePressed = global::DaldeLix.UXLib.Resources.WindowControlCloseDarkUIPress;
                        buttonClose.ImageHover = global::DaldeLix.UXLib.Resources.WindowControlCloseDarkUIHover;
                        buttonRestore.ImageNormal = global::DaldeLix.UXLib.Resources.WindowControlRestoreDarkUINormal;
                        buttonRestore.ImagePressed = global::DaldeLix.UXLib.Resources.WindowControlRestoreDarkUIPress;
                        buttonRestore.ImageHover = global::DaldeLix.UXLib.Resources.WindowControlRestoreDarkUIHover;
                        buttonMaximize.ImageNormal = global::DaldeLix.UXLib.Resources.WindowControlMaximizeDarkUINormal;
                        buttonMaximize.ImagePressed = global::DaldeLix.UXLib.Resources.WindowControlMaximizeDarkUIPress;
                        buttonMaximize.ImageHover = global::DaldeLix.UXLib.Resources.WindowControlMaximizeDarkUIHover;
                        buttonMinimize.ImageNormal = global::DaldeLix.UXLib.Resources.WindowControlMinimizeDarkUINormal;
                        buttonMinimize.ImagePressed = global::DaldeLix.UXLib.Resources.WindowControlMinimizeDarkUIPress;
                        buttonMinimize.ImageHover = global::DaldeLix.UXLib.Resources.WindowControlMinimizeDarkUIHover;
                        buttonGears.ImageNormal = global::DaldeLix.UXLib.Resources.WindowControlSettingsDarkUINormal;
                        buttonGears.ImagePressed = global::DaldeLix.UXLib.Resources.WindowControlSettingsDarkUIPress;
                        buttonGears.ImageHover = global::DaldeLix.UXLib.Resources.WindowControlSettingsDarkUIHover;
                        buttonHelp.ImageNormal = global::DaldeLix.UXLib.Resources.WindowControlHelpDarkUINormal;
                        buttonHelp.ImagePressed = global::DaldeLix.UXLib.Resources.WindowControlHelpDarkUIPress;
                        buttonHelp.ImageHover = global::DaldeLix.UXLib.Resources.WindowControlHelpDarkUIHover;
                        ctlDivider.Image = global::DaldeLix.UXLib.Resources.WindowControlDividerDarkUI;
                        break;
                    case ColorScheme.LightUI:
                        buttonClose.ImageNormal = global::DaldeLix.UXLib.Resources.WindowControlCloseLightUINormal;
                        buttonClose.ImagePressed = global::DaldeLix.UXLib.Resources.WindowControlCloseLightUIPress;
                        buttonClose.ImageHover = global::DaldeLix.UXLib.Resources.WindowControlCloseLightUIHover;
                        buttonRestore.ImageNormal = global::DaldeLix.UXLib.Resources.WindowControlRestoreLightUINormal;
                        buttonRestore.ImagePressed = global::DaldeLix.UXLib.Resources.WindowControlRestoreLightUIPress;
                        buttonRestore.ImageHover = global::DaldeLix.UXLib.Resources.WindowControlRestoreLightUIHover;
                        buttonMaximize.ImageNormal = global::DaldeLix.UXLib.Resources.WindowControlMaximizeLightUINormal;
                        buttonMaximize.ImagePressed = global::DaldeLix.UXLib.Resources.WindowControlMaximizeLightUIPress;
                        buttonMaximize.ImageHover = global::DaldeLix.UXLib.Resources.WindowControlMaximizeLightUIHover;
                        buttonMinimize.ImageNormal = global::DaldeLix.UXLib.Resources.WindowControlMinimizeLightUINormal;
                        buttonMinimize.ImagePressed = global::DaldeLix.UXLib.Resources.WindowControlMinimizeLightUIPress;
                        buttonMinimize.ImageHover = global::DaldeLix.UXLib.Resources.WindowControlMinimizeLightUIHover;
                        buttonGears.ImageNormal = global::DaldeLix.UXLib.Resources.WindowControlSettingsLightUINormal;
                        buttonGears.ImagePressed = global::DaldeLix.UXLib.Resources.WindowControlSettingsLightUIPress;
                        buttonGears.ImageHover = global::DaldeLix.UXLib.Resources.WindowControlSettingsLightUIHover;
                        buttonHelp.ImageNormal = global::DaldeLix.UXLib.Resources.WindowControlHelpLightUINormal;
                        buttonHelp.ImagePressed = global::DaldeLix.UXLib.Resources.WindowControlHelpLightUIPress;
                        buttonHelp.ImageHover = global::DaldeLix.UXLib.Resources.WindowControlHelpLightUIHover;
                        ctlDivider.Image = global::DaldeLix.UXLib.Resources.WindowControlDividerLightUI;
                        break;
                    default:
                        buttonClose.ImageNormal = global::DaldeLix.UXLib.Resources.WindowControlCloseNormal;
                        buttonClose.ImagePressed = global::DaldeLix.UXLib.Resources.WindowControlClosePress;
                        buttonClose.ImageHover = global::DaldeLix.UXLib.Resources.WindowControlCloseHover;
                        buttonRestore.ImageNormal = global::DaldeLix.UXLib.Resources.WindowControlRestoreNormal;
                        buttonRestore.ImagePressed = global::DaldeLix.UXLib.Resources.WindowControlRestorePress;
                        buttonRestore.ImageHover = global::DaldeLix.UXLib.Resources.WindowControlRestoreHover;
                        buttonMaximize.ImageNormal = global::DaldeLix.UXLib.Resources.WindowControlMaximizeNormal;
                        buttonMaximize.ImagePressed = global::DaldeLix.UXLib.Resources.WindowControlMaximizePress;
                        buttonMaximize.ImageHover = global::DaldeLix.UXLib.Resources.WindowControlMaximizeHover;
                        buttonMinimize.ImageNormal = global::DaldeLix.UXLib.Resources.WindowControlMinimizeNormal;
                        buttonMinimize.ImagePressed = global::DaldeLix.UXLib.Resources.WindowControlMinimizePress;
                        buttonMinimize.ImageHover = global::DaldeLix.UXLib.Resources.WindowControlMinimizeHover;
                        buttonGears.ImageNormal = global::DaldeLix.UXLib.Resources.WindowControlSettingsNormal;
                        buttonGears.ImagePressed = global::DaldeLix.UXLib.Resources.WindowControlSettingsPress;
                        buttonGears.ImageHover = global::DaldeLix.UXLib.Resources.WindowControlSettingsHover;
                        buttonHelp.ImageNormal = global::DaldeLix.UXLib.Resources.WindowControlHelpNormal;
                        buttonHelp.ImagePressed = global::DaldeLix.UXLib.Resources.WindowControlHelpPress;
                        buttonHelp.ImageHover = global::DaldeLix.UXLib.Resources.WindowControlHelpHover;
                        ctlDivider.Image = global::DaldeLix.UXLib.Resources.WindowControlDivider;
                        break;
                }
                // Repaints with the new images.
                Invalidate();
            }
        }

        /// <summary>
        /// These events are raised from OnButtonClick, before the window action, and only while the
        /// control sits on a form.
        /// </summary>
        public event EventHandler CloseButtonClick;

        public event EventHandler GearButtonClick;

        public event EventHandler HelpButtonClick;

        public event EventHandler MaximizeButtonClick;

        public event EventHandler MinimizeButtonClick;

        public event EventHandler RestoreButtonClick;

        public UXWindowControls()
        {
            // This style must be on before BackColor is set to Transparent, since WinForms rejects
            // a transparent back color otherwise.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            base.BackColor = Color.Transparent;
            DoubleBuffered = true;
            // This has to come before the setters below, because they use the buttons it creates.
            InitializeComponent();
            // Going through the setters keeps the flags, the button visibility and the divider in
            // step.
            CloseBox = true;
            HelpBox = true;
            MinimizeBox = true;
            MaximizeBox = true;
            AutoSize = true;
            Scheme = ColorScheme.Clarity4;
            AutomationId = string.Empty;
            // At run time, restore stays hidden until NotifyMaximized reports a maximized form.
            // Gears stays hidden until AddGearItem runs, and any items from the designer are
            // cleared. Every button then gets a tooltip and the shared click handler.
            if (!base.DesignMode)
            {
                buttonRestore.Hide();
                buttonGears.Hide();
                contextMenuStripGears.Items.Clear();
                InitButton(buttonClose, UXLib.Resources.strWindowControlsToolTipClose);
                InitButton(buttonRestore, UXLib.Resources.strWindowControlsToolTipRestore);
                InitButton(buttonMaximize, UXLib.Resources.strWindowControlsToolTipMaximize);
                InitButton(buttonMinimize, UXLib.Resources.strWindowControlsToolTipMinimize);
                InitButton(buttonGears, UXLib.Resources.strWindowControlsToolTipGears);
                InitButton(buttonHelp, UXLib.Resources.strWindowControlsToolTipHelp);
            }
        }

        public UXWindowControls(ColorScheme scheme) : this()
        {
            // The parameterless constructor has already applied Clarity4, so images are loaded
            // twice.
            Scheme = scheme;
        }

        /// <summary>
        /// Inserts the new item so that the Tag values stay in ascending order, then returns it so
        /// the caller can later pass it to DeleteGearItem.
        /// </summary>
        public UXToolStripMenuItem AddGearItem(string menuText, int menuPosition, EventHandler clickEvent)
        {
            int i;
            // The loop stops at the first item whose Tag is greater than menuPosition. For tags
            // 10, 20, 30 and position 20, it stops at i = 2, so equal positions keep the order
            // they were added in. With no greater tag, the item is appended at the end.
            for (i = 0; i < contextMenuStripGears.Items.Count; i++)
            {
                ToolStripItem toolStripItem;
                // Items with a null Tag never stop the loop, so they are passed over.
                if ((toolStripItem = contextMenuStripGears.Items[i]).Tag != null && (int)toolStripItem.Tag > menuPosition)
                {
                    break;
                }
            }
            UXToolStripMenuItem menuItem = new UXToolStripMenuItem(menuText);
            menuItem.Tag = menuPosition;
            menuItem.Click += clickEvent;
            menuItem.Font = new Font(UXStyleGuides.FontFamilyGearMenuItem, UXStyleGuides.FontSizeGearMenuItem);
            menuItem.ForeColor = UXStyleGuides.FontColorMenuPluginHeader;
            contextMenuStripGears.Items.Insert(i, menuItem);
            // Shows the gears button and the divider whatever HelpBox is set to.
            buttonGears.Show();
            ctlDivider.Visible = true;
            return menuItem;
        }

        public void DeleteGearItem(ToolStripMenuItem menuItem)
        {
            // Only the item is removed; the gears button and divider stay visible even if the menu
            // becomes empty.
            contextMenuStripGears.Items.Remove(menuItem);
        }

        /// <summary>
        /// Lets the host resync the buttons when the window state changes by other means. At most
        /// one of maximize and restore ends up visible; maximize only while MaximizeBox is set.
        /// </summary>
        public void NotifyMaximized(bool bMaximized)
        {
            // For example, a maximized form with MaximizeBox true shows restore only; a normal
            // form with MaximizeBox false shows neither button.
            buttonMaximize.Visible = !bMaximized && maximizeBox;
            buttonRestore.Visible = bMaximized;
        }

        protected override void OnMove(EventArgs e)
        {
            // A maximize or restore moves the control, so its own move is used to resync the
            // buttons; outside a form nothing is done.
            if (base.ParentForm != null)
            {
                NotifyMaximized(WinApi.IsMaximized(base.ParentForm.Handle));
            }
            base.OnMove(e);
        }

        private void OnButtonClick(object sender, EventArgs e)
        {
            UXImageButton button = (UXImageButton)sender;
            // With no parent form, a click raises no event and changes nothing.
            if (base.ParentForm != null)
            {
                // Close only raises its event and returns. The form is not closed here, and the
                // resync below is skipped.
                if (button == buttonClose)
                {
                    if (this.CloseButtonClick != null)
                    {
                        this.CloseButtonClick(sender, e);
                    }
                    return;
                }
                // After its event, help matches none of the branches below and goes straight to
                // the resync.
                if (button == buttonHelp && this.HelpButtonClick != null)
                {
                    this.HelpButtonClick(sender, e);
                }
                if (button == buttonMaximize)
                {
                    if (this.MaximizeButtonClick != null)
                    {
                        // The handler runs before the window is maximized, so it still sees the
                        // old state.
                        this.MaximizeButtonClick(sender, e);
                    }
                    WinApi.MaximizeWindow(base.ParentForm.Handle);
                }
                else if (button == buttonMinimize)
                {
                    if (this.MinimizeButtonClick != null)
                    {
                        this.MinimizeButtonClick(sender, e);
                    }
                    WinApi.MinimizeWindow(base.ParentForm.Handle);
                }
                else if (button == buttonRestore)
                {
                    if (this.RestoreButtonClick != null)
                    {
                        this.RestoreButtonClick(sender, e);
                    }
                    WinApi.RestoreWindow(base.ParentForm.Handle);
                }
                else if (button == buttonGears)
                {
                    if (contextMenuStripGears != null)
                    {
                        // The y offset is Bounds.Bottom, which equals the button's height because
                        // it sits at the top edge, so the menu opens just below the button.
                        contextMenuStripGears.Show(buttonGears, 0, buttonGears.Bounds.Bottom);
                    }
                    if (this.GearButtonClick != null)
                    {
                        // Unlike the other events, the sender here is this control, not the
                        // button.
                        this.GearButtonClick(this, EventArgs.Empty);
                    }
                }
                // Resyncs the buttons after every action except close, using the form's real state
                // rather than the button that was pressed.
                NotifyMaximized(WinApi.IsMaximized(base.ParentForm.Handle));
            }
        }

        /// <summary>
        /// Called once per button from the constructor; calling it again would attach the click
        /// handler a second time.
        /// </summary>
        private void InitButton(Control button, string toolTipText)
        {
            toolTip1.SetToolTip(button, toolTipText);
            button.Click += OnButtonClick;
        }

        protected override void Dispose(bool disposing)
        {
            // The container owns the tooltip and the gears menu, which are created with it; the
            // buttons are child controls and are disposed by the base class.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Location values give the left-to-right order help, gears, divider, minimize,
        /// restore, maximize, close, each 50 pixels high. AutoScaleMode None turns off DPI scaling,
        /// and the images loaded here are replaced by the Scheme setter in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UXWindowControls));
            toolTip1 = new ToolTip(components);
            buttonHelp = new UXImageButton();
            buttonGears = new UXImageButton();
            ctlDivider = new UXPictureBox();
            buttonMinimize = new UXImageButton();
            buttonRestore = new UXImageButton();
            buttonMaximize = new UXImageButton();
            buttonClose = new UXImageButton();
            contextMenuStripGears = new UXContextMenuStrip(components);
            ((System.ComponentModel.ISupportInitialize)ctlDivider).BeginInit();
            SuspendLayout();
            buttonHelp.BackgroundImageLayout = ImageLayout.Center;
            buttonHelp.Dock = DockStyle.Right;
            buttonHelp.ImageHover = (Image)resources.GetObject("buttonHelp.ImageHover");
            buttonHelp.ImageNormal = (Image)resources.GetObject("buttonHelp.ImageNormal");
            buttonHelp.ImagePressed = (Image)resources.GetObject("buttonHelp.ImagePressed");
            buttonHelp.Location = new Point(1, 0);
            buttonHelp.Margin = new Padding(0);
            buttonHelp.Name = "buttonHelp";
            buttonHelp.Size = new Size(28, 50);
            buttonHelp.TabIndex = 10;
            buttonGears.BackgroundImageLayout = ImageLayout.Center;
            buttonGears.ContextMenuStrip = contextMenuStripGears;
            buttonGears.Dock = DockStyle.Right;
            buttonGears.ImageHover = (Image)resources.GetObject("buttonGears.ImageHover");
            buttonGears.ImageNormal = (Image)resources.GetObject("buttonGears.ImageNormal");
            buttonGears.ImagePressed = (Image)resources.GetObject("buttonGears.ImagePressed");
            buttonGears.Location = new Point(29, 0);
            buttonGears.Margin = new Padding(0);
            buttonGears.Name = "buttonGears";
            buttonGears.Size = new Size(29, 50);
            buttonGears.TabIndex = 20;
            ctlDivider.Dock = DockStyle.Right;
            ctlDivider.Image = (Image)resources.GetObject("ctlDivider.Image");
            ctlDivider.Location = new Point(58, 0);
            ctlDivider.Name = "ctlDivider";
            ctlDivider.Padding = new Padding(8, 8, 8, 0);
            ctlDivider.Size = new Size(17, 50);
            ctlDivider.TabIndex = 110;
            ctlDivider.TabStop = false;
            buttonMinimize.BackgroundImageLayout = ImageLayout.Center;
            buttonMinimize.Dock = DockStyle.Right;
            buttonMinimize.ImageHover = (Image)resources.GetObject("buttonMinimize.ImageHover");
            buttonMinimize.ImageNormal = (Image)resources.GetObject("buttonMinimize.ImageNormal");
            buttonMinimize.ImagePressed = (Image)resources.GetObject("buttonMinimize.ImagePressed");
            buttonMinimize.Location = new Point(75, 0);
            buttonMinimize.Margin = new Padding(0);
            buttonMinimize.Name = "buttonMinimize";
            buttonMinimize.Padding = new Padding(2, 0, 3, 0);
            buttonMinimize.Size = new Size(29, 50);
            buttonMinimize.TabIndex = 30;
            buttonRestore.BackgroundImageLayout = ImageLayout.Center;
            buttonRestore.Dock = DockStyle.Right;
            buttonRestore.ImageHover = (Image)resources.GetObject("buttonRestore.ImageHover");
            buttonRestore.ImageNormal = (Image)resources.GetObject("buttonRestore.ImageNormal");
            buttonRestore.ImagePressed = (Image)resources.GetObject("buttonRestore.ImagePressed");
            buttonRestore.Location = new Point(104, 0);
            buttonRestore.Margin = new Padding(0);
            buttonRestore.Name = "buttonRestore";
            buttonRestore.Padding = new Padding(3, 0, 2, 0);
            buttonRestore.Size = new Size(29, 50);
            buttonRestore.TabIndex = 40;
            buttonMaximize.BackgroundImageLayout = ImageLayout.Center;
            buttonMaximize.Dock = DockStyle.Right;
            buttonMaximize.ImageHover = (Image)resources.GetObject("buttonMaximize.ImageHover");
            buttonMaximize.ImageNormal = (Image)resources.GetObject("buttonMaximize.ImageNormal");
            buttonMaximize.ImagePressed = (Image)resources.GetObject("buttonMaximize.ImagePressed");
            buttonMaximize.Location = new Point(133, 0);
            buttonMaximize.Margin = new Padding(0);
            buttonMaximize.Name = "buttonMaximize";
            buttonMaximize.Padding = new Padding(2, 0, 3, 0);
            buttonMaximize.Size = new Size(29, 50);
            buttonMaximize.TabIndex = 50;
            buttonClose.BackgroundImageLayout = ImageLayout.Center;
            buttonClose.Dock = DockStyle.Right;
            buttonClose.ImageAlign = ContentAlignment.MiddleLeft;
            buttonClose.ImageHover = (Image)resources.GetObject("buttonClose.ImageHover");
            buttonClose.ImageNormal = (Image)resources.GetObject("buttonClose.ImageNormal");
            buttonClose.ImagePressed = (Image)resources.GetObject("buttonClose.ImagePressed");
            buttonClose.Location = new Point(162, 0);
            buttonClose.Margin = new Padding(0);
            buttonClose.Name = "buttonClose";
            buttonClose.Padding = new Padding(2, 0, 3, 0);
            buttonClose.Size = new Size(28, 50);
            buttonClose.TabIndex = 60;
            contextMenuStripGears.BackgroundImageLayout = ImageLayout.None;
            contextMenuStripGears.ImageScalingSize = new Size(32, 32);
            contextMenuStripGears.Name = "contextMenuStrip1";
            contextMenuStripGears.ShowImageMargin = false;
            contextMenuStripGears.Size = new Size(36, 4);
            AutoScaleMode = AutoScaleMode.None;
            AutoSize = true;
            base.Controls.Add(buttonHelp);
            base.Controls.Add(buttonGears);
            base.Controls.Add(ctlDivider);
            base.Controls.Add(buttonMinimize);
            base.Controls.Add(buttonRestore);
            base.Controls.Add(buttonMaximize);
            base.Controls.Add(buttonClose);
            base.Margin = new Padding(2);
            base.Name = "UXWindowControls";
            base.Size = new Size(190, 50);
            ((System.ComponentModel.ISupportInitialize)ctlDivider).EndInit();
            ResumeLayout(false);
        }
    }
}
