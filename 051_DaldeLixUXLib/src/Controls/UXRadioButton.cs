/*
 * Draws a radio button whose indicator is a bitmap taken from Resources according to color scheme,
 * enabled state, mouse press, hover and checked state. The text is painted beside the indicator,
 * over a copy of the parent's pixels when the background is transparent. Each change of scheme,
 * check, enabled state, focus or mouse state calls SetImage, which assigns Image; OnPaint then
 * draws that Image and the text using bounds from ControlHelper. When AutoSize is on, setting
 * AutoSize or Text stores a measured minimum size in base.MinimumSize. Most inherited appearance
 * properties are hidden from the designer, and several are replaced by members that no longer
 * reach the base control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DaldeLix.UXLib.Properties;

namespace DaldeLix.UXLib.Controls
{
    /// <summary>
    /// Implements a custom, owner-drawn radio button class.
    /// </summary>
    [ToolboxItem(true)]
    public class UXRadioButton : RadioButton
    {
        /// <summary>
        /// Selects both the indicator bitmaps in SetImage and the text color in ForeColor; any
        /// value other than DarkUI is handled as LightUI.
        /// </summary>
        public enum ColorScheme
        {
            LightUI = 0,
            DarkUI = 1
        }

        /// <summary>
        /// Shared by every instance and assigned in the constructor; being static readonly, it is
        /// created once for the type.
        /// </summary>
        private static readonly Font controlFont = new Font("Segoe UI", 10);
        /// <summary>
        /// Default text color; the LightUI scheme reads it back through base.ForeColor.
        /// </summary>
        private static readonly Color controlTextColor = Color.FromArgb(0x9A, 0x9A, 0x9A);
        private ColorScheme scheme;

        public UXRadioButton() : this(ColorScheme.LightUI)
        {
        }

        /// <summary>
        /// Scheme is set last because its setter calls SetImage, which reads Enabled and Checked.
        /// That call also assigns the first Image, which OnPaint and CalculateMinimumSize both
        /// read.
        /// </summary>
        public UXRadioButton(ColorScheme scheme)
        {
            // Assigning Color.Transparent to BackColor throws unless this style is enabled, so it
            // must come before the next line.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
            // Goes through base because the ForeColor override below ignores every assignment.
            base.ForeColor = controlTextColor;
            Font = controlFont;
            base.UseVisualStyleBackColor = false; // Don't allow drawing based on the visual style as it draws before the textbox
            // An empty string makes AutomationId match the value in its DefaultValue attribute.
            AutomationId = String.Empty;
            
            Scheme = scheme;
        }
        
        [Category("Data")]
        [Description("Sets the user-defined data used for automation testing purposes.")]
        [DefaultValue("")]
        [Bindable(true)]
        [Localizable(false)]
        [TypeConverter(typeof(StringConverter))]
        public object AutomationId { get; set; }

        /// <summary>
        /// Indicates when the control is under the cursor.
        /// </summary>
        public bool IsBrowsed { get; protected set; }

        /// <summary>
        /// Indicates when the control has been pressed with the mouse.
        /// </summary>
        public bool IsPressed { get; protected set; }

        /// <summary>
        /// Setting the scheme swaps the indicator image at once and repaints, so the text color
        /// from ForeColor also changes on the next paint.
        /// </summary>
        [Localizable(false)]
        [Category("Appearance")]
        [DefaultValue(ColorScheme.LightUI)]
        [Description("Sets the color scheme for the control.")]
        public ColorScheme Scheme
        {
            get { return scheme; }
            set
            {
                scheme = value;
                SetImage();
                Invalidate();
            }
        }

        // These are only defined so that they don't appear in the Visual Designer

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Appearance Appearance { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color BackColor
        {
            get { return base.BackColor; }
            set { base.BackColor = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Image BackgroundImage
        {
            get { return base.BackgroundImage; }
            set { base.BackgroundImage = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override ImageLayout BackgroundImageLayout
        {
            get { return base.BackgroundImageLayout; }
            set { base.BackgroundImageLayout = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FlatButtonAppearance FlatAppearance
        {
            get { return base.FlatAppearance; }
        }

        /// <summary>
        /// Like Appearance, ImageAlign, ImageIndex, ImageKey and ImageList, this auto-property
        /// hides the inherited member, so values set through a UXRadioButton reference are kept
        /// here and never reach RadioButton.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FlatStyle FlatStyle { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Font Font
        {
            get { return base.Font; }
            set { base.Font = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color ForeColor
        {
            // In DarkUI the color depends only on Enabled; LightUI returns whatever base.ForeColor
            // holds, which the constructor sets to controlTextColor.
            get
            {
                switch (scheme)
                {
                    case ColorScheme.DarkUI:
                        if (Enabled)
                        {
                            return UXStyleGuides.ControlTextColorDarkBg;
                        }
                        return UXStyleGuides.ControlTextColorDisabled;
                    default:
                        return base.ForeColor;
                }
            }
            set { } // Not settable
        }

        /// <summary>
        /// Forwards to the base Image, so the images SetImage assigns are what OnPaint and
        /// CalculateMinimumSize read.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Image Image
        {
            get { return base.Image; }
            set { base.Image = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ContentAlignment ImageAlign { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ImageIndex { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ImageKey { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ImageList ImageList { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool UseVisualStyleBackColor
        {
            // Always reports false, matching the base value forced to false in the constructor.
            get { return false; }
            set { } // Not settable
        }

        // These are defined to work around the control's custom layout engine

        public override bool AutoSize
        {
            get { return base.AutoSize; }
            // Turning AutoSize on stores the measured size in base.MinimumSize at once; turning it
            // off leaves the last stored value in base.MinimumSize.
            set
            {
                base.AutoSize = value;
                if (value)
                {
                    AutoSizeControl();
                }
            }
        }

        public override Size MinimumSize
        {
            // With AutoSize on, the size is measured afresh on each read rather than taken from
            // base.MinimumSize.
            get
            {
                if (!AutoSize)
                {
                    return base.MinimumSize;
                }
                return CalculateMinimumSize();
            }
            set { base.MinimumSize = value; }
        }

        public override string Text
        {
            get { return base.Text; }
            // The text is stored before resizing because CalculateMinimumSize measures the current
            // Text.
            set
            {
                base.Text = value;
                if (AutoSize)
                {
                    AutoSizeControl();
                }
            }
        }

        /// <summary>
        /// A change of Checked decides whether the Filled or Unfilled image is picked.
        /// </summary>
        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            SetImage();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            SetImage();
        }

        /// <summary>
        /// Focus plays no part in the choice SetImage makes; the call reassigns the image for the
        /// current state.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            SetImage();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            SetImage();
        }

        /// <summary>
        /// Any mouse button marks the control pressed until OnMouseUp clears the flag.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            base.OnMouseDown(mevent);
            IsPressed = true;
            SetImage();
        }

        protected override void OnMouseEnter(EventArgs eventargs)
        {
            base.OnMouseEnter(eventargs);
            IsBrowsed = true;
            SetImage();
        }

        protected override void OnMouseLeave(EventArgs eventargs)
        {
            base.OnMouseLeave(eventargs);
            IsBrowsed = false;
            SetImage();
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            base.OnMouseUp(mevent);
            IsPressed = false;
            SetImage();
        }

        /// <summary>
        /// The background is painted first so the image and text are drawn over it; the Image read
        /// here is the one SetImage has assigned.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pevent)
        {
            PaintBackground(pevent);

            // Place the image while keeping it within the calculated boundaries

            Rectangle imageBounds = ControlHelper.GetImageBounds(this, CheckAlign, Image.Size);
            pevent.Graphics.DrawImage(Image, imageBounds);
            // Draw the text

            if (Text.Length > 0)
            {
                Size imageSize = Image.Size;
                // The text area is the space left beside the indicator for the current CheckAlign,
                // and TextAlign then positions the text inside it.
                Rectangle textArea = ControlHelper.GetTextArea(this, CheckAlign, imageSize);
                Rectangle textBounds = ControlHelper.GetTextBounds(this, pevent.Graphics, textArea, TextAlign, 0);
                using (var textBrush = new SolidBrush(ForeColor))
                {
                    // DrawString receives only the top-left point of textBounds, so the text is
                    // not clipped or wrapped to that rectangle.
                    pevent.Graphics.DrawString(Text, Font, textBrush, new Point(textBounds.X, textBounds.Y));
                    // The focus rectangle outlines the text bounds only, not the indicator.
                    if (Focused && ShowFocusCues)
                    {
                        ControlPaint.DrawFocusRectangle(pevent.Graphics, textBounds);
                    }
                }
            }
        }

        /// <summary>
        /// Checks run in priority order: disabled, then pressed, then hovered, then normal, and
        /// Checked picks the Filled or Unfilled image within that state. For example, a checked
        /// DarkUI button that is both pressed and hovered gets RadioDarkUIPressedFilled, because
        /// the IsPressed test returns first.
        /// </summary>
        protected virtual void SetImage()
        {
            switch (scheme)
            {
                case ColorScheme.DarkUI:
                    if (!Enabled)
                    {
                        Image = Checked ? Resources.RadioDarkUIDisabledFilled : Resources.RadioDarkUIDisabledUnfilled;
                        return;
                    }
                    if (IsPressed)
                    {
                        Image = Checked ? Resources.RadioDarkUIPressedFilled : Resources.RadioDarkUIPressedUnfilled;
                        return;
                    }
                    if (IsBrowsed)
                    {
                        Image = Checked ? Resources.RadioDarkUIHoverFilled : Resources.RadioDarkUIHoverUnfilled;
                        return;
                    }
                    Image = Checked ? Resources.RadioDarkUINormalFilled : Resources.RadioDarkUINormalUnfilled;
                    return;
                default: // Default to LightUI
                    if (!Enabled)
                    {
                        Image = Checked ? Resources.RadioLightUIDisabledFilled : Resources.RadioLightUIDisabledUnfilled;
                        return;
                    }
                    if (IsPressed)
                    {
                        Image = Checked ? Resources.RadioLightUIPressedFilled : Resources.RadioLightUIPressedUnfilled;
                        return;
                    }
                    if (IsBrowsed)
                    {
                        Image = Checked ? Resources.RadioLightUIHoverFilled : Resources.RadioLightUIHoverUnfilled;
                        return;
                    }
                    Image = Checked ? Resources.RadioLightUINormalFilled : Resources.RadioLightUINormalUnfilled;
                    return;
            }
        } 

        private void AutoSizeControl()
        {
            // Resize the radio button to match its text, reducing wasted space and protecting against clipping
            if (AutoSize)
            {
                base.MinimumSize = CalculateMinimumSize();
            }
        }

        /// <summary>
        /// Measures Text with the current Font on a temporary Graphics that is disposed right
        /// after. For the three center alignments only the rounded text size is returned; otherwise
        /// the image width is added and the height is kept from base.MinimumSize. For example, a
        /// 16-pixel-wide image and text measuring 60.4 by 18.6 rounds to 60 by 19, giving a width
        /// of 76 with the stored minimum height.
        /// </summary>
        private Size CalculateMinimumSize()
        {
            SizeF textSizeF;
            using (var graphics = CreateGraphics())
            {
                textSizeF = graphics.MeasureString(Text, Font);
            }
            var textSize = Size.Round(textSizeF);

            switch (CheckAlign)
            {
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    return textSize;
            }
            return new Size(Image.Width + textSize.Width, base.MinimumSize.Height);
        }

        private void PaintBackground(PaintEventArgs e)
        {
            // Clears with BackColor when it is not transparent or when there is no parent to copy
            // from.
            if (BackColor != Color.Transparent || Parent == null)
            {
                e.Graphics.Clear(BackColor);
            }
            else
            {
                // The control's own rectangle in its parent's client coordinates.
                var pntRelativeToParent = new Rectangle(Left, Top, Width, Height);

                // Shifting by minus the control's location maps the parent's coordinates onto this
                // control: for a control at (20, 30), parent point (20, 30) lands on this
                // control's (0, 0).
                e.Graphics.TranslateTransform(-pntRelativeToParent.X, -pntRelativeToParent.Y);
                try
                {
                    using (var pArgs = new PaintEventArgs(e.Graphics, pntRelativeToParent))
                    {
                        // Clipping to the control's rectangle limits the parent's drawing to the
                        // part behind this control.
                        pArgs.Graphics.SetClip(pntRelativeToParent);
                        // Runs the parent's background and foreground painting into this control's
                        // Graphics, so the transparent area shows the parent's content.
                        InvokePaintBackground(Parent, pArgs);
                        InvokePaint(Parent, pArgs);
                    }
                }
                finally
                {
                    // Undoes the shift even if the parent's painting throws, so OnPaint draws the
                    // image and text in the control's own coordinates.
                    e.Graphics.TranslateTransform(pntRelativeToParent.X, pntRelativeToParent.Y);
                }
            }
        }
    }
}
