/*
 * Provides a scrolling container whose children live in an inner auto-scrolling Panel, while
 * custom UXVScrollBar and UXHScrollBar controls stand in for that panel's own scroll bars. The
 * outer Controls property returns the inner panel's collection, so children added through it
 * trigger layout. Layout either docks the children or flows them in rows, and then calls
 * ResizeScrollBars. ResizeScrollBars shows each custom bar only when the inner panel's matching
 * native scroll is visible, copies its scroll info, and fills the corner where both bars meet with
 * a block panel. Scrolling a custom bar moves the inner panel's AutoScrollPosition and raises
 * Scroll.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DaldeLix.UXLib.Controls
{
    /// <summary>
    /// Implement a custom scrollable panel which uses UX branding
    /// </summary>
    [ToolboxItem(true)]
    public class UXScrollablePanel : ScrollableControl
    {
        private readonly UXHScrollBar hScrollBar;
        private readonly UXVScrollBar vScrollBar;
        /// <summary>
        /// Fills the square at the bottom-right where both bars meet; it is visible only when both
        /// bars are shown.
        /// </summary>
        private readonly Panel panelBlock;
        /// <summary>
        /// Holds every child control and does the actual scrolling; ResizeScrollBars keeps it the
        /// size of the whole outer control.
        /// </summary>
        private readonly Panel panelInner;

        public UXScrollablePanel()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
            DoubleBuffered = true;
            // The outer control's own auto-scrolling is turned off here; only panelInner scrolls.
            base.AutoScroll = false;

            vScrollBar = new UXVScrollBar();
            hScrollBar = new UXHScrollBar();
            panelBlock = new Panel();
            panelBlock.BorderStyle = BorderStyle.None;
            // Sized from the two bars' thicknesses so that it fills the corner between them.
            panelBlock.Size = new Size(vScrollBar.Width, hScrollBar.Height);
            panelBlock.Visible = false;
            panelBlock.BackColor = UXScrollBar.UXScrollBarTrackNormalColor;

            vScrollBar.Scroll += OnVertScrollBarScroll;
            hScrollBar.Scroll += OnHorzScrollBarScroll;

            panelInner = new Panel
            {
                AutoScroll = true,
                Size = Size
            };
            panelInner.ControlAdded += OnControlAdded;
            panelInner.ControlRemoved += OnControlRemoved;

            base.Controls.Add(panelBlock);
            base.Controls.Add(vScrollBar);
            base.Controls.Add(hScrollBar);
            // Controls added earlier sit higher in the z-order, so the block and both bars are
            // drawn over panelInner, which is added last.
            base.Controls.Add(panelInner);

            AutomationId = String.Empty;
        }

        [Category("Data")]
        [Description("Sets the user-defined data used for automation testing purposes.")]
        [DefaultValue("")]
        [Bindable(true)]
        [Localizable(false)]
        [TypeConverter(typeof(StringConverter))]
        public object AutomationId { get; set; }

        /// <summary>
        /// An auto-property that hides the base member, so setting it here leaves the base value
        /// false.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(true)]
        public override bool AutoScroll { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Control.ControlCollection Controls
        {
            // Redirects the designer and callers to the inner panel, so added children scroll with
            // it and raise its ControlAdded and ControlRemoved events.
            get { return panelInner.Controls; }
        }

        /// <summary>
        /// Add or remove layout properties to group controls together.
        /// </summary>
        [DefaultValue(false)]
        public bool AutoFlowControls { get; set; }

        /// <summary>
        /// Set the horizontal spacing between controls in the window
        /// </summary>
        [DefaultValue(0)]
        public int AutoFlowXSpacing { get; set; }

        /// <summary>
        /// Set the vertical spacing between controls in the window.
        /// </summary>
        [DefaultValue(0)]
        public int AutoFlowYSpacing { get; set; }

        /// <summary>
        /// Reads and writes the inner panel's position; as with Panel, the getter reports negative
        /// offsets once the content is scrolled.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Point AutoScrollPosition
        {
            get
            {
                return panelInner.AutoScrollPosition;
            }
            set
            {
                panelInner.AutoScrollPosition = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new bool HScroll
        {
            // Reports the custom bar's visibility, not the outer control's own scroll state.
            get { return hScrollBar.Visible; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new bool VScroll
        {
            get { return vScrollBar.Visible; }
        }

        /// <summary>
        /// Updates the bars first, then scrolls panelInner and copies its new scroll values into
        /// whichever custom bars are visible. ResizeScrollBars resets both scroll values to zero,
        /// so the final position is the one chosen by panelInner.ScrollControlIntoView.
        /// </summary>
        public new void ScrollControlIntoView(Control ctl)
        {
            ResizeScrollBars();
            panelInner.ScrollControlIntoView(ctl);
            if (vScrollBar.Visible)
            {
                vScrollBar.SetScrollInfo(panelInner.VerticalScroll);
            }
            if (hScrollBar.Visible)
            {
                hScrollBar.SetScrollInfo(panelInner.HorizontalScroll);
            }
        }

        /// <summary>
        /// With AutoFlowControls set, ReflowControls places every visible child; otherwise docked
        /// children are arranged inside the padded area. In both cases the scroll bars are
        /// refreshed at the end, because moving children can change what panelInner needs to
        /// scroll.
        /// </summary>
        protected virtual void LayoutControls()
        {
            // Auto flow controls into place
            if (AutoFlowControls)
            {
                ReflowControls();
            }
            else
            {
                int left = Padding.Left;
                int top = Padding.Top;
                // right and bottom start as the padded width and height and shrink as Right,
                // Bottom and Fill items claim space. For a 200 by 100 control with no padding, a
                // Left item 50 wide goes to (0, 0) with height 100 and moves left to 50, and a
                // Right item 30 wide goes to x 170 and moves right to 170.
                int right = Width - (Padding.Left + Padding.Right);
                int bottom = Height - (Padding.Top + Padding.Bottom);

                foreach (Control item in panelInner.Controls)
                {
                    if (item.Visible)
                    {
                        switch (item.Dock)
                        {
                            case DockStyle.Left:
                                item.Location = new Point(left, top);
                                item.Height = bottom;
                                left += item.Width;
                                break;
                            case DockStyle.Right:
                                item.Location = new Point(right - item.Width, top);
                                item.Height = bottom;
                                right -= item.Width;
                                break;
                            case DockStyle.Bottom:
                                item.Location = new Point(left, bottom - item.Height);
                                item.Width = right;
                                bottom -= item.Height;
                                break;
                            case DockStyle.Top:
                                item.Location = new Point(left, top);
                                item.Width = right;
                                top += item.Height;
                                break;
                            // A Fill item takes the size (right, bottom), and setting right to
                            // zero ends the loop after it.
                            case DockStyle.Fill:
                                item.Location = new Point(left, top);
                                item.Size = new Size(right, bottom);
                                right = 0;
                                break;
                            case DockStyle.None:
                                break; // Don't change the position of any controls which aren't docked or autoflowed.
                        }

                        // Layout also stops once left reaches right or bottom runs out, so items
                        // that follow keep their current positions.
                        if (left >= right || right <= 0)
                        {
                            break;
                        }
                        if (bottom <= 0)
                        {
                            break;
                        }
                    }
                }
            }
            ResizeScrollBars();
        }

        /// <summary>
        /// Runs the first layout once the control has been created.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            LayoutControls();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // Switches the corner block between the normal and disabled track colors.
            panelBlock.BackColor = panelBlock.Enabled ? UXScrollBar.UXScrollBarTrackNormalColor : UXScrollBar.UXScrollBarTrackDisabledColor;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            LayoutControls();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // At design time the panel gets a dotted gray outline of its bounds.
            if (DesignMode)
            {
                using (var pen = new Pen(Color.Gray))
                {
                    pen.DashStyle = DashStyle.Dot;
                    e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
                }
            }
            base.OnPaint(e);
        }

        /// <summary>
        /// Fills rows left to right. An item stays on the current row if it is the row's first item
        /// or if its right edge ends before the outer control's width; otherwise it starts a new
        /// row below the tallest item so far, plus AutoFlowYSpacing. With width 200, no padding,
        /// AutoFlowXSpacing 10 and items 80 by 20, the first goes to (0, 0), the second to (90, 0)
        /// since 90 plus 80 is under 200, and the third wraps to (0, 20 plus AutoFlowYSpacing).
        /// </summary>
        protected virtual void ReflowControls()
        {
            ResizeScrollBars();

            int left = Padding.Left;
            int top = Padding.Top;
            int height = 0;
            foreach (Control item in panelInner.Controls)
            {
                if (item.Visible)
                {
                    if (left == Padding.Left || (item.Width + left) < Size.Width)
                    {
                        item.Location = new Point(left, top);
                    }
                    else
                    {
                        left = Padding.Left;
                        top += (height + AutoFlowYSpacing);
                        item.Location = new Point(left, top);
                        height = 0;
                    }
                    left += (item.Width + AutoFlowXSpacing);
                    height = Math.Max(height, item.Height);
                }
            }
        }

        private void OnControlRemoved(object sender, ControlEventArgs e)
        {
            LayoutControls();
        }

        private void OnControlAdded(object sender, ControlEventArgs e)
        {
            // AutoScrollPosition is zero or negative once scrolled, so adding it places the new
            // child relative to the scrolled content. A child at (10, 50) added while scrolled
            // down 40 ends at (10, 10) on screen, which is 50 within the content.
            e.Control.Location = new Point(e.Control.Location.X + panelInner.AutoScrollPosition.X,
                e.Control.Location.Y + panelInner.AutoScrollPosition.Y);
            LayoutControls();
            // Hiding or showing a child later lays the panel out again.
            e.Control.VisibleChanged += OnControlVisibilityChanged;
        }

        private void OnControlVisibilityChanged(object sender, EventArgs e)
        {
            LayoutControls();
        }

        /// <summary>
        /// e.NewValue is the bar's new value and is written as a positive offset, as Panel's
        /// AutoScrollPosition setter expects.
        /// </summary>
        private void OnHorzScrollBarScroll(Object sender, ScrollEventArgs e)
        {
            panelInner.AutoScrollPosition = new Point(e.NewValue, panelInner.AutoScrollPosition.Y);
            // Lets pending window messages, such as the inner panel's repaint, be handled before
            // this control's own Scroll event is raised.
            Application.DoEvents();
            OnScroll(e);
        }

        private void OnVertScrollBarScroll(Object sender, ScrollEventArgs e)
        {
            panelInner.AutoScrollPosition = new Point(panelInner.AutoScrollPosition.X, e.NewValue);
            Application.DoEvents();
            OnScroll(e);
        }

        /// <summary>
        /// Shows each custom bar exactly when panelInner's matching native scroll is visible, lays
        /// the bars along the right and bottom edges, and copies the scroll ranges with
        /// SetScrollInfo.
        /// </summary>
        private void ResizeScrollBars()
        {
            //Store the current size to prevent a recalculation of the scrollbars as they appear
            Size currentSize = Size;

            //Reset the scroll position before calculating whether the scrollbars are required
            panelInner.VerticalScroll.Value = 0;
            panelInner.HorizontalScroll.Value = 0;

            vScrollBar.Visible = panelInner.VerticalScroll.Visible;
            hScrollBar.Visible = panelInner.HorizontalScroll.Visible;

            if (vScrollBar.Visible)
            {
                vScrollBar.Location = new Point(Width - vScrollBar.Width, 0);
                // The vertical bar stops short of the horizontal one when both are shown, leaving
                // the corner to panelBlock.
                vScrollBar.Size = new Size(vScrollBar.Width, Height - (hScrollBar.Visible ? hScrollBar.Height : 0));
                vScrollBar.SetScrollInfo(panelInner.VerticalScroll);
            }

            if (hScrollBar.Visible)
            {
                hScrollBar.Location = new Point(0, Height - hScrollBar.Height);
                hScrollBar.Size = new Size(Width - (vScrollBar.Visible ? vScrollBar.Width : 0), hScrollBar.Height);
                hScrollBar.SetScrollInfo(panelInner.HorizontalScroll);
            }

            panelBlock.Visible = hScrollBar.Visible && vScrollBar.Visible;
            // When both bars are shown, this is the bottom-right corner. In a 300 by 200 panel
            // with 17-pixel bars, the horizontal bar is 283 wide and the vertical bar 183 tall, so
            // the block sits at (283, 183).
            panelBlock.Location = new Point(hScrollBar.Width, vScrollBar.Height);

            // Restore the original size once calculations are done
            panelInner.Size = currentSize;
        }
    }
}
