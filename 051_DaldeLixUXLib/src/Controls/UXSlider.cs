#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace DaldeLix.UXLib.Controls
{

    #region Namespaces

    #endregion

    #region Class Definition

    /// <summary>
    /// Represents a control similar to a scroll bar, but allows the user to select a numeric value.
    /// </summary>
    [ToolboxItem(true)]
    public partial class UXSlider : UXControl, ISupportInitialize
    {
        /// <summary>
        /// Indicates the color scheme applicable to a UXSlider.
        /// </summary>
        public enum ColorScheme
        {
            /// <summary>
            /// The LightUI color scheme.
            /// </summary>
            LightUI,

            /// <summary>
            /// The DarkUI color scheme.
            /// </summary>
            DarkUI
        }

        #region Constant, Structure, Enum Declarations

        /// <summary>
        /// Inset of the track from the control edges; GetTrackRect is not shown, so how these four
        /// values shape trackRect is left to that method.
        /// </summary>
        private static readonly Padding trackBarPadding = new Padding(10, 10, 10, 10);

        #endregion

        #region Variables

        private Orientation orientation;
        private ColorScheme scheme;
        private Point thumbLocation;
        private Rectangle trackRect;
        private Rectangle trackForeRect;
        /// <summary>
        /// Value the thumb is showing while it is held; it is copied into Value on mouse up, and
        /// GetThumbPos uses it instead of Value while IsThumbPressed is set.
        /// </summary>
        private int dragValue;

        /// <summary>
        /// Set between BeginInit and EndInit; OnPaint draws nothing while it is set, so designer
        /// property assignments do not repaint a half-built control.
        /// </summary>
        private bool bInitializing;
        private int value;

        private string minLabel;
        private string maxLabel;
        #endregion

        #region Method and Operations

        /// <summary>
        /// Initializes a new instance of the UXSlider class.
        /// </summary>
        public UXSlider()
            : this(ColorScheme.LightUI)
        {
        }

        /// <summary>
        /// Initializes a new instance of the UXSlider class.
        /// </summary>
        /// <param name="scheme">A ColorScheme.</param>
        public UXSlider(ColorScheme scheme)
        {
            // UserPaint with AllPaintingInWmPaint lets OnPaint draw everything, and double
            // buffering stops the thumb flickering while it is dragged.
            SetStyle(
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.DoubleBuffer |
                ControlStyles.SupportsTransparentBackColor |
                ControlStyles.UserPaint, true);
            DoubleBuffered = true;
            // Minimum, Maximum, SmallChange and LargeChange are plain auto-properties, so setting
            // them never clamps Value or moves the thumb; positions change only on a Value change,
            // a drag or EndInit.
            Minimum = 0;
            Maximum = 10;
            SmallChange = 1;
            LargeChange = 5;
            TabStop = true;
            UpdateValueWhileDraggingThumb = true;
            // Scheme is set before the labels, but each of these setters only invalidates, so the
            // order has no effect on the positions worked out here.
            Scheme = scheme;
            MinimumLabel = string.Empty;
            MaximumLabel = string.Empty;
        }

        /// <summary>
        /// Occurs when the Value property changes, either by manipulating the control or by changing the Value property in code.
        /// </summary>
        public event EventHandler ValueChanged;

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
        /// Gets or set a value indicating whether or not to flip the control direction.
        /// </summary>
        [Category("Behavior"),
        DefaultValue(false),
        Description("Sets a value that indicates whether or not to flip the control direction.")]
        public bool FlipDirection { get; set; }

        /// <summary>
        /// Gets the foreground color of the control.
        /// </summary>
        /// <returns>The foreground <see cref="T:System.Drawing.Color"/> of the control according to the color scheme and enabled state.</returns>
        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color ForeColor
        {
            get
            {
                // Colour depends on Scheme and Enabled, so the setter inherited from the base has
                // no effect through this override.
                if (Scheme == ColorScheme.DarkUI)
                {
                    return Enabled
                        ? UXStyleGuides.SliderDarkUITextColorNormal
                        : UXStyleGuides.SliderDarkUITextColorDisabled;
                }
                return Enabled
                    ? UXStyleGuides.SliderLightUITextColorNormal
                    : UXStyleGuides.SliderLightUITextColorDisabled;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the thumb is pressed.
        /// </summary>
        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsThumbPressed { get; protected set; }

        /// <summary>
        /// Gets a value indicating whether the thumb is browsed.
        /// </summary>
        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsThumbBrowsed { get; protected set; }

        /// <summary>
        /// Gets or sets a value that is added to or subtracted from the Value property when the scroll box is moved a large distance.
        /// </summary>
        [Category("Behavior"),
        DefaultValue(5),
        Description("Sets the change amount when the thumb is moved a large distance.")]
        public int LargeChange { get; set; }

        /// <summary>
        /// Gets or sets the upper limit of a scrollable range.
        /// </summary>
        [Category("Behavior"),
        DefaultValue(10),
        Description("Upper limit of the scrollable range."),
        RefreshProperties(RefreshProperties.All)]
        public int Maximum { get; set; }


        /// <summary>
        /// Sets string value to display at the maximum range of the control.
        /// </summary>
        [Category("Appearance"),
        DefaultValue(""),
        Description("Sets string value to display at the maximum range of the control."),
        Localizable(true)]
        public string MaximumLabel
        {
            // No null check, so a null label is stored as it is; PaintLabels skips null and empty
            // labels alike.
            get { return maxLabel; }
            set
            {
                maxLabel = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets a minimum value for a UXSlider.
        /// </summary>
        [Category("Behavior"),
        DefaultValue(0),
        Description("Lower limit of the scrollable range."),
        RefreshProperties(RefreshProperties.All)]
        public int Minimum { get; set; }

        /// <summary>
        /// Gets or sets a value to display at the minimum range of the control.
        /// </summary>
        [Category("Appearance"),
        DefaultValue(""),
        Description("Sets string value to display at the minimum range of the control."),
        Localizable(true)]
        public string MinimumLabel
        {
            get { return minLabel; }
            set
            {
                minLabel = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the horizontal or vertical orientation of this control.
        /// </summary>
        [Category("Appearance"),
        DefaultValue(Orientation.Horizontal),
        Description("Sets a value indicating the horizontal or vertical orientation of this control."),
        Localizable(true),
        RefreshProperties(RefreshProperties.Repaint)]
        public Orientation Orientation
        {
            get { return orientation; }
            set
            {
                orientation = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets a color scheme for the slider's track bar.
        /// </summary>
        [Category("Appearance"),
        DefaultValue(ColorScheme.LightUI),
        Description("Sets the color scheme for the control."),
        Localizable(false)]
        public ColorScheme Scheme
        {
            get { return scheme; }
            set
            {
                scheme = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets a value added to or subtracted from the Value property when the scroll box is moved a small distance.
        /// </summary>
        [Category("Behavior"),
        DefaultValue(1),
        Description("Sets the change amount when the thumb is moved a small distance.")]
        public int SmallChange { get; set; }

        /// <summary>
        /// Gets or sets the text associated with this control.
        /// </summary>
        /// <returns>
        /// The text associated with this control.
        /// </returns>
        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; }
        }

        /// <summary>
        /// Gets the thumb image on the UXSlider according to its status and color scheme.
        /// </summary>
        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual Image ThumbImage
        {
            get
            {
                // The image is chosen in this order: pressed, then hovered, then normal. A pressed
                // thumb shows the press image even while the cursor is over it.
                if (Scheme == ColorScheme.DarkUI)
                {
                    if (IsThumbPressed)
                    {
                        return Resources.SliderGripperPressDarkUI;
                    }
                    else if (IsThumbBrowsed)
                    {
                        return Resources.SliderGripperHoverDarkUI;
                    }
                    return Resources.SliderGripperNormalDarkUI;
                }
                if (IsThumbPressed)
                {
                    return Resources.SliderGripperPressLightUI;
                }
                else if (IsThumbBrowsed)
                {
                    return Resources.SliderGripperHoverLightUI;
                }
                return Resources.SliderGripperNormalLightUI;
            }
        }

        /// <summary>
        /// Gets the back color of the track bar according to the color scheme.
        /// </summary>
        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual Color TrackBackColor
        {
            get
            {
                if (Scheme == ColorScheme.DarkUI)
                {
                    return UXStyleGuides.SliderDarkUITrackBarBackColor;
                }

                return UXStyleGuides.SliderLightUITrackBarBackColor;
            }
        }

        /// <summary>
        /// Gets the fore color of the track bar according to the color scheme.
        /// </summary>
        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual Color TrackForeColor
        {
            get
            {
                if (Scheme == ColorScheme.DarkUI)
                {
                    // When the control is disabled, the filled part takes the track back colour,
                    // so the bar shows no progress.
                    return Enabled
                        ? UXStyleGuides.SliderDarkUITrackBarForeColor
                        : UXStyleGuides.SliderDarkUITrackBarBackColor;
                }
                return Enabled
                    ? UXStyleGuides.SliderLightUITrackBarForeColor
                    : UXStyleGuides.SliderLightUITrackBarBackColor;
            }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether or not the slider updates the Value with the thumb is dragging.
        /// </summary>
        [Category("Behavior"),
        DefaultValue(true),
        Description("Sets a value that indicates whether or not the slider updates the Value with the thumb is dragging.")]
        public bool UpdateValueWhileDraggingThumb { get; set; }

        /// <summary>
        /// Gets or sets a numeric value that represents the current position of the thumb.
        /// </summary>
        [Bindable(true),
        Category("Behavior"),
        DefaultValue(0),
        Description("Sets the numeric value that represents the current position of the thumb.")]
        public int Value
        {
            get { return value; }
            set
            {
                // Assigning the same value raises no ValueChanged and does no repaint. The value
                // is not clamped to Minimum..Maximum here; GetThumbPos draws an out-of-range value
                // at offset zero.
                if (value != this.value)
                {
                    this.value = value;
                    // Positions must be worked out before the event is raised, so handlers and the
                    // repaint that follows see the thumb where the new value puts it.
                    CalculatePositions();
                    OnValueChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Signals the object that initialization is starting.
        /// </summary>
        public void BeginInit()
        {
            bInitializing = true;
        }

        /// <summary>
        /// Signals the object that initialization is complete.
        /// </summary>
        public void EndInit()
        {
            bInitializing = false;
            // Positions are worked out again after initialization, because property setters during
            // init may have run while painting was held back.
            CalculatePositions();
            Invalidate();
        }

        /// <summary>
        /// Raises the  E:System.Windows.Forms.Control.MouseDown event.
        /// </summary>
        /// <param name="e">A MouseEventArgs that contains the event data.</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Uses the live cursor position instead of e.Location, converted to client
            // coordinates.
            var pt = PointToClient(Cursor.Position);

            // A press on the thumb starts a drag from the current value. A press elsewhere on the
            // track steps the value by LargeChange toward the click.
            IsThumbPressed = IsPointInThumb(pt);
            if (IsThumbPressed)
            {
                dragValue = Value;
            }
            else if (trackRect.Contains(pt))
            {
                DoLargeMove(pt);
            }
            base.OnMouseDown(e);
            // Takes focus so that the focus rectangle and any keyboard handling apply after a
            // click.
            Focus();
        }

        /// <summary>
        /// Raises the OnMouseEnter event.
        /// </summary>
        /// <param name="e">A System.EventArgs that contains the event data.</param>
        protected override void OnMouseEnter(EventArgs e)
        {
            var pt = PointToClient(Cursor.Position);
            IsThumbBrowsed = IsPointInThumb(pt);
            base.OnMouseEnter(e);
        }

        /// <summary>
        /// Handles the MouseMove event.
        /// </summary>
        /// <param name="e">A MouseEventArgs that contains the event data.</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            var pt = PointToClient(Cursor.Position);
            if (IsThumbPressed)
            {
                // While the thumb is held, every move updates dragValue, and Value as well when
                // UpdateValueWhileDraggingThumb is set.
                DragThumb(pt);
            }
            else
            {
                var bChange = IsPointInThumb(pt);
                // Repaints only when the hover state flips, not on every mouse move.
                if (bChange != IsThumbBrowsed)
                {
                    IsThumbBrowsed = bChange;
                    Invalidate();
                }
            }
            base.OnMouseMove(e);
        }

        /// <summary>
        /// Raises the OnMouseLeave event.
        /// </summary>
        /// <param name="e">A System.EventArgs that contains the event data.</param>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            IsThumbBrowsed = false;
        }

        /// <summary>
        /// Raises the System.Windows.Forms.Control.MouseUp event.
        /// </summary>
        /// <param name="e">A System.Windows.Forms.MouseEventArgs that contains the event data.</param>
        protected override void OnMouseUp(MouseEventArgs e)
        {   
            base.OnMouseUp(e);
            // Commits the dragged value. When Value was already updated during the drag, the
            // equality check in the setter stops a second ValueChanged.
            if (IsThumbPressed)
            {
                Value = dragValue;
            }
            IsThumbPressed = false;
        }

        /// <summary>
        /// Raises the Paint event.
        /// </summary>
        /// <param name="e">A PaintEventArgs that contains the event data.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Nothing is painted during initialization, not even the background.
            if (!bInitializing)
            {
                PaintBackground(e);
                PaintTrack(e);
                PaintLabels(e);
                // Paint order sets the layers: the thumb is drawn after the track and labels so it
                // stays on top of them.
                PaintThumb(e);
                PaintFocusRect(e);
            }
        }

        /// <summary>
        /// Paints the minimum and maximum labels below the track bar when the orientation is horizontal.
        /// </summary>
        /// <param name="e">the Paint events parameters.</param>
        protected virtual void PaintLabels(PaintEventArgs e)
        {
            if (Orientation == Orientation.Horizontal)
            {
                // Flipping swaps which label goes on the left, so each label stays at the end of
                // the track that matches its value.
                var minString = FlipDirection ? MaximumLabel : MinimumLabel;
                var maxString = FlipDirection ? MinimumLabel : MaximumLabel;
                if (!string.IsNullOrEmpty(minString))
                {
                    // Labels are measured with the track width as their wrap limit and drawn just
                    // below trackRect. The right label is aligned to trackRect.Right.
                    var labelLetterSize = e.Graphics.MeasureString(minString, Font, trackRect.Width);
                    using (var foreColorBrush = new SolidBrush(ForeColor))
                    {
                        e.Graphics.DrawString(minString, Font, foreColorBrush,
                            new RectangleF(trackRect.Left, trackRect.Bottom, labelLetterSize.Width,
                            labelLetterSize.Height));
                    }
                }
                if (!string.IsNullOrEmpty(maxString))
                {
                    var labelLetterSize = e.Graphics.MeasureString(maxString, Font, trackRect.Width);
                    using (var foreColorBrush = new SolidBrush(ForeColor))
                    {
                        e.Graphics.DrawString(maxString, Font, foreColorBrush,
                            new RectangleF(trackRect.Right - labelLetterSize.Width, trackRect.Bottom,
                            labelLetterSize.Width, labelLetterSize.Height));
                    }
                }
            }
        }

        /// <summary>
        /// Paint the thumb image on the UXSlider according to its status: image, location, brush.
        /// </summary>
        /// <param name="e">the Paint events parameters.</param>
        protected virtual void PaintThumb(PaintEventArgs e)
        {
            var thumbImage = ThumbImage;
            if (thumbImage != null)
            {
                var rc = new Rectangle(thumbLocation.X, thumbLocation.Y, thumbImage.Width, thumbImage.Height);
                e.Graphics.DrawImage(thumbImage, rc, 0, 0, thumbImage.Width, thumbImage.Height,
                    GraphicsUnit.Pixel);
            }
        }

        /// <summary>
        /// Paint the track bar of the UXSlider according to its status. 
        /// </summary>
        /// <param name="e">the Paint events parameters.</param>
        protected virtual void PaintTrack(PaintEventArgs e)
        {
            // Transparent colours skip the fill entirely, so nothing is drawn for them.
            if (TrackBackColor != Color.Transparent)
            {
                using (var brush = new SolidBrush(TrackBackColor))
                {
                    e.Graphics.FillRectangle(brush, trackRect);
                }
            }
            if (TrackForeColor != Color.Transparent)
            {
                using (var brush = new SolidBrush(TrackForeColor))
                {
                    e.Graphics.FillRectangle(brush, trackForeRect);
                }
            }
        }

        /// <summary>
        /// Raises the ValueChanged event.
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected virtual void OnValueChanged(EventArgs e)
        {
            if (ValueChanged != null)
            {
                // Handlers always receive EventArgs.Empty, whatever args were passed in.
                ValueChanged(this, EventArgs.Empty);
            }
            Invalidate();
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Calculate all positions of the Thumb, and track rectangle and track fore rectangle on UXSlider.
        /// </summary>
        private void CalculatePositions()
        {
            var img = ThumbImage;

            // Without a thumb image, the positions are worked out for a zero-sized thumb.
            var size = img == null ? Size.Empty : img.Size;
            trackRect = GetTrackRect(size);
            thumbLocation = GetThumbPos(size);
            // The fore rectangle depends on the thumb location, so it must be worked out after
            // GetThumbPos.
            trackForeRect = GetTrackForeRect(trackRect, thumbLocation, size);
        }

        /// <summary>
        /// Calculate the large change value on the UXSlider according to the cursor position, the orientation status, and the track rectangle.
        /// </summary>
        /// <param name="cursorPos">the cursors current point.</param>
        private void DoLargeMove(Point cursorPos)
        {
            var newValue = 0;
            if (Orientation == Orientation.Horizontal)
            {
                var x = cursorPos.X;

                x = Math.Max(x, trackRect.Left);
                x = Math.Min(x, trackRect.Right);

                // The step direction comes from which side of the thumb's top-left corner the
                // click lands on, reversed when FlipDirection is set. Example: Value 3
                // and LargeChange 5 give -2, which is then clamped to Minimum.
                newValue = (x < thumbLocation.X) != FlipDirection ? Value - LargeChange : Value + LargeChange;
            }
            else
            {
                var y = cursorPos.Y;
                y = Math.Max(y, trackRect.Top);
                y = Math.Min(y, trackRect.Bottom);
                newValue = (y < thumbLocation.Y) == FlipDirection ? Value - LargeChange : Value + LargeChange;
            }
            if (newValue < Minimum)
            {
                newValue = Minimum;
            }
            else if (newValue > Maximum)
            {
                newValue = Maximum;
            }
            Value = newValue;
        }

        /// <summary>
        /// Drag the thumb to the destination position if the maximum value is bigger than the minimum, and the value is between minimum and maximum.
        /// </summary>
        /// <param name="cursorPos">current cursor's position</param>
        private void DragThumb(Point cursorPos)
        {
            // Ignores the drag when the range is empty or inverted, which also avoids dividing by
            // zero below. Also ignores it when Value is out of range, so an out-of-range Value
            // locks the thumb.
            if (Maximum > Minimum && Value >= Minimum && Value <= Maximum)
            {
                int newValue;
                if (Orientation == Orientation.Horizontal)
                {
                    var x = cursorPos.X;

                    x = Math.Max(x, trackRect.Left);
                    x = Math.Min(x, trackRect.Right);
                    x -= trackRect.Left;

                    if (FlipDirection)
                    {
                        // Mirrors x within the track width. Example: Width 100 and x 10 give 90.
                        x = trackRect.Width - x;
                    }
                    // Integer maths truncates the result. Example: x 50, range 0..10 and width 100
                    // give 5. x is measured from trackRect.Left.
                    newValue = x * (Maximum - Minimum) / trackRect.Width + Minimum;
                }
                else
                {
                    var y = cursorPos.Y;
                    y = Math.Max(y, trackRect.Top);
                    y = Math.Min(y, trackRect.Bottom);
                    y -= trackRect.Top;
                    // A vertical track grows upward unless flipped, which is why y is inverted
                    // when FlipDirection is not set.
                    if (!FlipDirection)
                    {
                        y = trackRect.Height - y;
                    }
                    newValue = y * (Maximum - Minimum) / trackRect.Height + Minimum;
                }
                // Only the upper bound is clamped, because the formula cannot go below Minimum
                // when x is non-negative.
                if (newValue > Maximum)
                {
                    newValue = Maximum;
                }
                dragValue = newValue;
                if (UpdateValueWhileDraggingThumb)
                {
                    Value = dragValue;
                }
                // Positions are worked out again, because dragValue alone moves the thumb when
                // Value was not updated.
                CalculatePositions();
                Invalidate();
            }
        }

        /// <summary>
        /// Get the position of the thumb according to the rectangle of track bar.
        /// </summary>
        /// <param name="imageSize">the thumb image's size.</param>
        /// <returns>the thumb image's position.</returns>
        private Point GetThumbPos(Size imageSize)
        {
            // Uses its own track rectangle built with an empty image size, which shadows the
            // trackRect field.
            var trackRect = GetTrackRect(Size.Empty);

            var val = IsThumbPressed ? dragValue : Value;
            if (Orientation == Orientation.Vertical)
            {
                // Travel is the track length less half the thumb. Example: height 100 and thumb 20
                // give 90 pixels.
                var totalWidth = trackRect.Height - imageSize.Height / 2;
                var delta = 0;
                if (Maximum > Minimum && val >= Minimum && val <= Maximum)
                {
                    // Example: val 5 in 0..10 with a travel of 90 gives delta 45. Values outside
                    // the range leave delta at 0, which pins the thumb to the start end.
                    delta = (int)((val - Minimum) * (float)totalWidth / (Maximum - Minimum));
                }
                if (FlipDirection)
                {
                    // The 4-pixel nudge and the half-image offset centre the thumb near the
                    // track's start point.
                    return new Point(trackRect.Left + 4 - (imageSize.Width / 2),
                        trackRect.Top + 4 - (imageSize.Height / 2) + delta);
                }
                return new Point(trackRect.Left + 4 - (imageSize.Width / 2),
                    trackRect.Bottom - 4 - (imageSize.Height / 2) - delta);
            }
            var totalLength = trackRect.Width - imageSize.Width / 2;
            var offset = 0;
            if (Maximum > Minimum && val >= Minimum && val <= Maximum)
            {
                offset = (int)((val - Minimum) * (float)totalLength / (Maximum - Minimum));
            }
            if (FlipDirection)
            {
                return new Point(trackRect.Right - 4 - (imageSize.Width / 2) - offset,
                    trackRect.Top + 4 - (imageSize.Height / 2));
            }
            return new Point(trackRect.Left + 4 - (imageSize.Width / 2) + offset,
                trackRect.Top + 4 - (imageSize.Height / 2));
        }

        /// <summary>
        /// Get the track bar's fore rectangle according to the track bar rectangle, thumb position and image size.
        /// </summary>
        /// <param name="rect">the track bar rectangle.</param>
        /// <param name="thumbPos">the thumb position.</param>
        /// <param name="imageSize">the image size.</param>
        /// <returns>the rectangle.</returns>
        private Rectangle GetTrackForeRect(Rectangle rect, Point thumbPos, Size imageSize)
        {
            if (!FlipDirection)
            {
                if (Orientation == Orientation.Horizontal)
                {
                    // Fills from the track start up to the middle of the thumb.
                    return new Rectangle(rect.Left, rect.Top, thumbPos.X + imageSize.Width / 2 - rect.Left,
                        rect.Height);
                }
                return new Rectangle(rect.Left, thumbPos.Y + imageSize.Height / 2, rect.Width,
                    rect.Bottom - thumbPos.Y - imageSize.Height / 2);
            }
            if (Orientation == Orientation.Horizontal)
            {
                return new Rectangle(thumbPos.X + imageSize.Width / 2, rect.Top,
                    rect.Right - thumbPos.X - imageSize.Width / 2, rect.Height);
            }
            // When flipped, a vertical track fills from the top down to the middle of the thumb.
            return new Rectangle(rect.Left, rect.Top, rect.Width, thumbPos.Y + imageSize.Height / 2 - rect.Top);
        }

        /// <summary>
        /// Determines whether the current cursor point is in the thumb image's rectangle.
        /// </summary>
        /// <param name="pt">current cursor point</param>
        /// <returns>true while current cursor point is in the thumb's rectangle.</returns>
        private bool IsPointInThumb(Point pt)
        {
            var img = ThumbImage;
            if (img != null)
            {
                // Hit-testing uses the current thumb image size at the cached thumbLocation.
                return new Rectangle(thumbLocation, img.Size).Contains(pt);
            }

            return false;
        }
        #endregion
    }

    #endregion

    /// <summary>
    /// Represents a UXSlider with a DarkUI color scheme.
    /// </summary>
    [System.Obsolete("Use UXSlider with a DarkUI color scheme instead")]

    [ToolboxItem(false)]
    public class UXSliderDarkUI : UXSlider
    {
        /// <summary>
        /// Initializes a new instance of the UXSliderDarkUI class.
        /// </summary>
        public UXSliderDarkUI()
            : base(ColorScheme.DarkUI)
        {
        }
    }

    /// <summary>
    /// Represents a UXSlider with a LightUI color scheme.
    /// </summary>
    [System.Obsolete("Use UXSlider with a LightUI color scheme instead")]

    [ToolboxItem(false)]
    public class UXSliderLightUI : UXSlider
    {
        /// <summary>
        /// Initializes a new instance of the UXSliderLightUI class.
        /// </summary>
        public UXSliderLightUI()
            : base(ColorScheme.LightUI)
        {
        }
    }
}
