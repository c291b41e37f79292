using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DaldeLix.UXLib.Controls
{
    /// <summary>
    /// Class the maintains the functionality of the Button, but offers the Clarity Theme changes and Splash Header functionality.
    /// </summary>
    [ToolboxItem(true)]
    public class UXSplashBox : UXBaseButton
    {
        #region Class Variables

        /// <summary>
        /// Stores the Header Text for the splash screen
        /// </summary>
        private String headerText;
        /// <summary>
        /// Stores the Status text for the splash screen
        /// </summary>
        private string statusText;
        /// <summary>
        /// The header text font
        /// </summary>
        private readonly System.Drawing.Font headerFont;
        /// <summary>
        /// The status text font
        /// </summary>
        private readonly Font statusFont;
        /// <summary>
        /// The header xpadding.
        /// </summary>
        private Int32 headerXPad;
        /// <summary>
        /// The header yoffset.
        /// Marks the distance of the header text from the top of the splash box
        /// </summary>
        private Int32 headerYOffset;
        /// <summary>
        /// The status yoffset.
        /// Marks the distance of the status text from the top of the splash box
        /// </summary>
        private Int32 statusYOffset;
        

        #endregion //Class Variables

        #region Constructor(s)

        /// <summary>
        /// Initializes a new instance of the <see cref="UXSplashBox"/> class.
        /// </summary>
        public UXSplashBox()
            : base()
        {
            // The splash box paints itself in full, with double buffering to avoid flicker when
            // the status text changes.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.UserPaint, true);
            BorderWidth = 0;
            DoubleBuffered = true;
            // AutoSize is set on base because the override's setter ignores every assignment,
            // which keeps the box always auto-sized and growing only.
            base.AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowOnly;
            base.ImageAlign = ContentAlignment.TopCenter;
            // MinimumSize is set on base because the public setter is a no-op; the box can never
            // shrink below the splash image.
            base.MinimumSize = Resources.SplashScreen.Size;
            // The fonts are read once here and kept, so changes in UXClarity later do not reach an
            // existing box.
            headerFont = UXClarity.Instance.SplashScreenTitleFont; 
            statusFont = UXClarity.Instance.SplashScreenStatusFont;
            // HeaderText and StatusText are assigned before Image; each setter only lays out or
            // invalidates, so the order does not matter here.
            HeaderText = String.Empty;
            StatusText = String.Empty;
            // Setting Image also sets BackColor from the image's top-left pixel and resizes the
            // box to the image.
            Image = Resources.SplashScreen;
            HeaderYOffset = 180;
            StatusYOffset = 220;
            HeaderXPad = 30;
            ResizeRedraw = true;

        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether the splash box is automatically sized.
        /// </summary>
        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        DefaultValue(true)]
        public override Boolean AutoSize
        {
            // Always reports the base value; assignments are dropped so the sizing rules below
            // stay in force.
            get { return base.AutoSize; }
            set { }
        }

        /// <summary>
        /// Gets or sets the background color for the control.
        /// </summary>
        /// <returns>The background color of the control.</returns>
        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color BackColor
        {
            get { return base.BackColor; }
            set { base.BackColor = value; }
        }

        /// <summary>
        /// A BackgroundImage that is  displayed on the control.
        /// </summary>
        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Image BackgroundImage
        {
            get { return base.BackgroundImage; }
            set { base.BackgroundImage = value; }
        }

        /// <summary>
        /// Image layout for the background image on the control.
        /// </summary>
        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override ImageLayout BackgroundImageLayout
        {
            get { return base.BackgroundImageLayout; }
            set { base.BackgroundImageLayout = value; }
        }

        /// <summary>
        /// Gets or sets the font of the text displayed by the control.
        /// </summary>
        /// <returns>The font to apply to the text displayed by the control. The default is the value of the <see cref="P:System.Windows.Forms.Control.DefaultFont"/> property.</returns>
        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Font Font
        {
            get { return base.Font; }
            set { base.Font = value; }
        }

        /// <summary>
        /// Gets or sets the foreground color of the control.
        /// </summary>
        /// <returns>The foreground <see cref="T:System.Drawing.Color"/> of the control. The default is the value of the <see cref="P:System.Windows.Forms.Control.DefaultForeColor"/> property.</returns>
        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color ForeColor
        {
            get { return base.ForeColor; }
            set { base.ForeColor = value; }
        }

        /// <summary>
        /// Gets or sets the background image displayed on the button.
        /// </summary>
        [DefaultValue(null)]
        public Image Image
        {
            get { return base.Image; }
            set
            {
                // The image is stored before the size changes so that layout sees the new image.
                base.Image = value;
                if (value != null)
                {
                    // Zero-sized images are skipped here, but the box is still resized to their
                    // size below.
                    if (value.Width > 0 && value.Height > 0)
                    {
                        // A copy is made so the pixel can be read whatever the source image type,
                        // and the using block disposes it at once.
                        using (Bitmap bmp = new Bitmap(value))
                        {
                            // Matching the back colour to the corner pixel blends any area outside
                            // the image into the picture's edge.
                            base.BackColor = bmp.GetPixel(0, 0);
                        }
                    }
                    base.Size = value.Size;
                }
                else
                {
                    // With no image, the box falls back to its minimum size.
                    base.Size = this.MinimumSize;
                }
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the Image and text alignment within the button's client area.
        /// </summary>
        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ContentAlignment ImageAlign
        {
            get { return base.ImageAlign; }
            // Alignment stays fixed at TopCenter, the value set in the constructor.
            set {  }
        }

        /// <summary>
        /// Gets or sets the text that displays in the header label.
        /// </summary>
        [Localizable(true),
        DefaultValue("")]
        public String HeaderText
        {
            get { return this.headerText; }
            set
            {
              this.headerText = value;
              // Triggers layout because the header width feeds GetPreferredSize.
              this.PerformLayout();
              this.Invalidate();
            }
        }

        /// <summary>
        /// Y-axis offset specifying where the header text should be displayed.
        /// </summary>
        [Browsable(true),
        DefaultValue(180)]
        public Int32 HeaderYOffset
        {
            get { return this.headerYOffset; }
            set
            {
              this.headerYOffset = value;
              this.Invalidate();
            }
        }

        /// <summary>
        /// X-axis padding specifying where the header label text should
        /// be shorted to truncate but still calculate the X offset and
        /// center
        /// </summary>
        [Browsable(true),
        DefaultValue(30)]
        public Int32 HeaderXPad
        {
            get { return this.headerXPad; }
            set
            {
              this.headerXPad = value;
              // The padding also feeds the preferred width, so layout runs again.
              this.PerformLayout();
              this.Invalidate();
            }
        }

        /// <summary>
        /// Gets the minimum size that the control can be resized to.
        /// </summary>
        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Size MinimumSize
        {
            get { return base.MinimumSize; }
            set { }
        }

        /// <summary>
        /// Y-axis offset specifying where the status text should be displayed.
        /// </summary>
        [Browsable(true),
        DefaultValue(220)]
        public Int32 StatusYOffset
        {
            get { return this.statusYOffset; }
            set
            {
              this.statusYOffset = value;
              this.Invalidate();
            }
        }

        /// <summary>
        /// Gets the size.
        /// </summary>
        /// <value>
        /// The size.
        /// </value>
        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Size Size
        {
            // Size has no setter here; it changes only through Image and auto-sizing.
            get { return base.Size; }
        }

        /// <summary>
        /// Gets or sets the text that displays in the status label.
        /// </summary>
        [Localizable(true),
        DefaultValue("")]
        public String StatusText
        {
            get { return this.statusText; }
            set {
                this.statusText = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Note: to maintain the AutoSize Code integrity the text property is not settable
        /// Use the StatusText property to set status label text.
        /// </summary>
        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override String Text
        {
            get { return base.Text; }
            // Assignments are dropped; status text goes through StatusText.
            set {  }
        }

        /// <summary>
        /// Retrieves the size of a rectangular area into which a control can be fitted..
        /// </summary>
        /// <param name="proposedSize">The custom-sized area for a control.</param>
        /// <returns>
        /// An ordered pair of type <see cref="T:System.Drawing.Size"/> representing
        /// the width and height of a rectangle.
        /// </returns>
        public override Size GetPreferredSize(Size proposedSize)
        {
            Int32 width = this.MinimumSize.Width;
            Int32 height = this.MinimumSize.Height;
            if (this.Image != null)
            {
                width  = Math.Max(width, this.Image.Width);
                height = Math.Max(height, this.Image.Height);
            }
            // Widens the box so the header fits with HeaderXPad on each side. Example: a 400-pixel
            // header and a pad of 30 need 460 pixels.
            width = Math.Max((Int32)(this.HeaderWidth + (this.HeaderXPad * 2)), width);
            return new Size(width, height);
        }
        #endregion //Properties

        #region Management Methods

        /// <summary>
        /// Manages the logic and display for the Splash header and status labels.
        /// </summary>
        /// <param name="pevent"></param>
        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);

            // With no image, neither the header nor the status line is drawn.
            if (this.Image != null)
            {
                Graphics grfx = pevent.Graphics;
                // The status line wraps at the image width; an empty status gives an empty size,
                // and nothing is drawn.
                SizeF StatusSize = String.IsNullOrEmpty(this.statusText) ? Size.Empty :
                    grfx.MeasureString(this.statusText, this.statusFont, this.Image.Width, StringFormat.GenericTypographic);

                float HeaderWidth = this.HeaderWidth;

                if (HeaderWidth > 0)
                {
                    using (SolidBrush brshFore = new SolidBrush(UXClarity.Instance.SplashScreenTitleColor))
                    {
                        // Centred horizontally: x is half the control width less half the text
                        // width, and y is a fixed offset from the top.
                        grfx.DrawString(headerText, this.headerFont, brshFore,
                            new PointF((this.Width / 2.0f) - (HeaderWidth / 2.0f), this.HeaderYOffset),
                            StringFormat.GenericTypographic);
                    }
                }

                if (!StatusSize.IsEmpty )
                {
                    using (SolidBrush brshFore = new SolidBrush(UXClarity.Instance.SplashScreenStatusColor))
                    {
                        grfx.DrawString(this.statusText, this.statusFont, brshFore,
                                new PointF((this.Width / 2.0f) - (StatusSize.Width / 2.0f), this.StatusYOffset),
                                StringFormat.GenericTypographic);
                    }
                }
            }
        }


        #endregion //Management Methods

        #region Utility Methods

        /// <summary>
        /// Calculates the width in pixels of the header label.
        /// </summary>
        protected float HeaderWidth
        {
            get
            {
                // Measured with a Graphics from CreateGraphics and an unlimited width, so a long
                // header never wraps. The Graphics is disposed once measured.
                if (String.IsNullOrEmpty(this.headerText))
                    return Size.Empty.Width;
                using (Graphics grfx = CreateGraphics())
                {
                    return grfx.MeasureString(this.headerText, this.headerFont,
                        Int32.MaxValue, StringFormat.GenericTypographic).Width;
                }
            }
        }

        #endregion //Utility Methods
    }
}
