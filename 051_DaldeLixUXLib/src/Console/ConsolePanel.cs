/*
 * Hosts a header label, a prompt label and a content panel whose look is set by the chosen color
 * scheme. The constructor applies the scheme and then blanks both texts; subclasses change texts
 * only through protected setters, while fonts, colors and padding change only through Scheme. The
 * prompt label's size is re-measured whenever its text is set or the control resizes, via
 * ResizeControls and CalculateControlTextSize, so its height follows the wrapped text at the
 * control's current width.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DaldeLix.UXLib.Console
{
    public partial class ConsolePanel : UserControl
    {
        /// <summary>
        /// Selects the styling applied by the Scheme setter; both values currently take the same
        /// branch there.
        /// </summary>
        public enum ColorScheme
        {
            Clarity3,
            Clarity4,
        }

        /// <summary>
        /// Backing store for Scheme, read back by its getter; the constructor overwrites it through
        /// Scheme, which also applies the styling.
        /// </summary>
        private ColorScheme scheme = ConsolePanel.ColorScheme.Clarity3;

        /// <summary>
        /// Constructor.
        /// </summary>
        public ConsolePanel()
            : this(ColorScheme.Clarity3)
        {
        }

        /// <summary>
        /// InitializeComponent must run first because Scheme, HeaderText and PromptText all write
        /// into labels it creates; setting PromptText also triggers a measurement, so the prompt
        /// label is sized once at construction even before any resize.
        /// </summary>
        public ConsolePanel(ColorScheme scheme)
        {
            this.InitializeComponent();
            this.Scheme = scheme;
            this.HeaderText = String.Empty;
            this.PromptText = String.Empty;
        }

        #region Public Properties

        /// <summary>
        /// Gets or sets the header text
        /// HeaderText – the string is ALWAYS localized by Microsoft’s tools when we build our multi language resx files.
        /// </summary>
        [Localizable(true)]
        [Category("Appearance"), DefaultValue("")]
        [Description("Sets the text in the header.")]
        public string HeaderText
        {
            get
            {
                return this.labelHeader.Text;
            }

            // Protected so only subclasses set the header; unlike PromptText it does not
            // re-measure anything.
            protected set
            {
                this.labelHeader.Text = value;
            }
        }

        /// <summary>
        /// Header's font
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
#pragma warning disable CA1822 // Mark members as static
        public Font HeaderFont
#pragma warning restore CA1822 // Mark members as static
        {
            get
            {
                return this.labelHeader.Font;
            }

            private set
            {
                this.labelHeader.Font = value;
            }
        }

        /// <summary>
        /// Header's text color
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
#pragma warning disable CA1822 // Mark members as static
        public Color HeaderTextColor
#pragma warning restore CA1822 // Mark members as static
        {
            get
            {
                return this.labelHeader.ForeColor;
            }

            private set
            {
                this.labelHeader.ForeColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the prompt text.
        /// PromptText– the string is ALWAYS localized by Microsoft’s tools when we build our multi language resx files.
        /// </summary>
        [Localizable(true)]
        [Category("Appearance"), DefaultValue("")]
        [Description("Sets the text to use for the prompt.")]
        public string PromptText
        {
            get
            {
                return this.labelPrompt.Text;
            }

            // Re-measures right away so the prompt label's height fits the new text without
            // waiting for a resize.
            protected set
            {
                this.labelPrompt.Text = value;
                this.ResizeControls();
            }
        }

        /// <summary>
        /// Prompt's font instance
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
#pragma warning disable CA1822 // Mark members as static
        public Font PromptFont
#pragma warning restore CA1822 // Mark members as static
        {
            get
            {
                return this.labelPrompt.Font;
            }

            private set
            {
                this.labelPrompt.Font = value;
            }
        }

        /// <summary>
        /// Prompt's text color
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
#pragma warning disable CA1822 // Mark members as static
        public Color PromptTextColor
#pragma warning restore CA1822 // Mark members as static
        {
            get
            {
                return this.labelPrompt.ForeColor;
            }

            private set
            {
                this.labelPrompt.ForeColor = value;
            }
        }

        /// <summary>
        /// Prompt's padding
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
#pragma warning disable CA1822 // Mark members as static
        public Padding PromptPadding
#pragma warning restore CA1822 // Mark members as static
        {
            get
            {
                return this.labelPrompt.Padding;
            }

            private set
            {
                this.labelPrompt.Padding = value;
            }
        }

        /// <summary>
        /// Gets or sets the color scheme.
        /// </summary>
        [Localizable(false)]
        [Category("Appearance"), DefaultValue(ColorScheme.Clarity3)]
        [Description("Sets the color scheme for the control.")]
        public ColorScheme Scheme
        {
            get => this.scheme;
            set
            {
                this.scheme = value;
                // Both enum cases and default share one branch, so any value, including an
                // undefined cast, gets the same styling.
                switch (this.scheme)
                {
                    case ColorScheme.Clarity3:
                    case ColorScheme.Clarity4:
                    default:
                        this.Padding = new Padding(0, 0, 0, 0);
                        this.BackColor = Color.Transparent;
                        // Header font is fetched from the shared UXFonts instance at 14 points.
                        this.HeaderFont = UXFonts.Instance.GetMuseoForTorritixFont(14F, FontStyle.Regular, GraphicsUnit.Point);
                        this.HeaderTextColor = Color.FromArgb(0, 0x85, 0xC3);
                        // A new Font object is created every time Scheme is set.
                        this.PromptFont = new Font("Segoe UI", 9F, FontStyle.Regular);
                        this.PromptTextColor = Color.FromArgb(102, 102, 102);
                        // Top 6 and bottom 21 are added to the measured text height; text
                        // measuring 15.6 high gives a label height of 15 + 6 + 21 = 42.
                        this.PromptPadding = new Padding(0, 6, 0, 21);
                        break;
                }

                // Forces a repaint so the new back color, fonts and colors show at once.
                this.Invalidate();
            }
        }

        #endregion

        #region Protected Members

        /// <summary>
        /// Called when the control is resized.
        /// </summary>
        /// <param name="e">An argument describing the event.</param>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Runs the base handling first, which raises Resize, then refits the prompt to the new
            // width so its wrapping tracks the control.
            this.ResizeControls();
        }

        /// <summary>
        /// Calculates the height of the control, based on its text and the passed in width.
        /// </summary>
        /// <param name="ctl">The control to measure.</param>
        /// <param name="width">The width to use when measuring.  Height is ignored.</param>
        protected Size CalculateControlTextSize(Control ctl, int width)
        {
            // Returns the wrapped text size at the given width, with the control's top and bottom
            // padding added to the height only.
            SizeF s;
            // A Graphics is created per call and disposed right after measuring.
            using (Graphics g = this.CreateGraphics())
            {
                // Width is fixed and height set to int.MaxValue, so text wraps at the width and is
                // never cut off vertically.
                s = g.MeasureString(ctl.Text, ctl.Font, new Size(width, int.MaxValue));
            }

            // Fractions are truncated by the int casts: a 250.7 by 31.9 measurement with padding 6
            // and 21 yields 250 by 58.
            return new Size(
                (int)s.Width,
                (int)s.Height + ctl.Padding.Top + ctl.Padding.Bottom);
        }

        #endregion

        #region Private Methods

        private void ResizeControls()
        {
            // Skipped at design time and while the prompt label does not yet exist; the label gets
            // the control's full width as its measuring width.
            if (!this.DesignMode && this.labelPrompt != null)
            {
                this.labelPrompt.Size = this.CalculateControlTextSize(this.labelPrompt, this.Width);
            }
        }

        #endregion
    }
}
