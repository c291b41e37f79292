/*
 * Scrolls child controls by moving them, and shows or hides its own horizontal and vertical scroll
 * bars as needed. Creation, becoming visible, resizing, adding or removing a child, and a child's
 * visibility changing all call CheckForAutoScrollBars, which does nothing unless AutoScroll is
 * true. A scroll event shifts every child except the two bars by the change in the bar's value. So
 * each bar's Value always equals how far the children currently sit from their unscrolled
 * positions, and CheckForAutoScrollBars relies on that.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Windows.Forms.Layout;


namespace DaldeLix.UXLib.Controls;

[ToolboxItem(true)]
public class UXPanel2 : Control
{
    /// <summary>
    /// Holds how far the children are shifted left: its Value is the horizontal scroll distance.
    /// </summary>
    private readonly UXHScrollBar hScrollBar;

    /// <summary>
    /// Holds how far the children are shifted up: its Value is the vertical scroll distance.
    /// </summary>
    private readonly UXVScrollBar vScrollBar;

    public UXPanel2()
    {
        SetStyle(ControlStyles.SupportsTransparentBackColor, value: true);

        vScrollBar = new UXVScrollBar();
        hScrollBar = new UXHScrollBar();
        // Both bars start hidden; only CheckForAutoScrollBars makes one visible, once the content
        // overflows.
        vScrollBar.Visible = false;
        hScrollBar.Visible = false;

        vScrollBar.Scroll += OnVertScrollBarScroll;
        hScrollBar.Scroll += OnHorzScrollBarScroll;

        // The bars become children like any other, so every loop over Controls must skip them by
        // reference.
        Controls.Add(vScrollBar);
        Controls.Add(hScrollBar);

        AutoScrollOffset = new Point(30, 0);
    }

    [DefaultValue(false)]
    [Localizable(true)]
    public virtual bool AutoScroll
    {
        get;
        set;
    }

    [Localizable(true)]
    public Size AutoScrollMargin
    {
        get;
        set;
    }

    [Localizable(true)]
    public Size AutoScrollMinSize
    {
        get;
        set;
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Point AutoScrollPosition
    {
        get;
        set;
    }

    protected override void OnCreateControl()
    {
        base.OnCreateControl();
        CheckForAutoScrollBars();
    }

    protected override void OnVisibleChanged(EventArgs e)
    {
        base.OnVisibleChanged(e);
        if (Visible)
        {
            CheckForAutoScrollBars();
        }
    }

    protected override void OnResize(EventArgs e)
    {
        base.OnResize(e);
        CheckForAutoScrollBars();
    }

    protected override void OnControlAdded(ControlEventArgs e)
    {
        base.OnControlAdded(e);
        // This also hooks the two scroll bars, so changing a bar's Visible inside
        // CheckForAutoScrollBars can re-enter it. The second pass computes the same result, so
        // nothing changes further.
        e.Control.VisibleChanged += Control_VisibleChanged;
        CheckForAutoScrollBars();
    }

    private void Control_VisibleChanged(object sender, EventArgs e)
    {
        CheckForAutoScrollBars();
    }

    protected override void OnControlRemoved(ControlEventArgs e)
    {
        base.OnControlRemoved(e);
        e.Control.VisibleChanged -= Control_VisibleChanged;
        CheckForAutoScrollBars();
    }

    /// <summary>
    /// Example: a child at (0, -40), 100x300, with vScrollBar.Value 40, is offset back to (0, 0,
    /// 100, 300). In a 200-high panel, Bottom 300 &gt; 200, so the vertical bar shows with Maximum
    /// 299 and LargeChange 200.
    /// </summary>
    private void CheckForAutoScrollBars()
    {
        if (!AutoScroll)
        {
            return;
        }

        Rectangle boundsRect = Rectangle.Empty;
        foreach (Control control in Controls)
        {
            if (!control.Equals(vScrollBar) && !control.Equals(hScrollBar) && control.Visible)
            {
                // The first rectangle is taken as is, because a union with Rectangle.Empty would
                // always stretch the bounds to include the origin.
                boundsRect = boundsRect.IsEmpty
                    ? control.Bounds
                    : Rectangle.Union(boundsRect, control.Bounds);
            }
        }

        // Adding the scroll values back gives the bounds the children would have unscrolled.
        if (!boundsRect.IsEmpty)
        {
            boundsRect.Offset(hScrollBar.Value, vScrollBar.Value);
        }

        // Overflow is tested against the full client size; the space a bar would cover is not
        // subtracted.
        bool showHorzScrollBar = boundsRect.Right > Width;
        bool showVertScrollBar = boundsRect.Bottom > Height;

        // When content fits again, the children are moved back by the stored offset before Value
        // is reset, keeping Value equal to the real shift.
        if (!showHorzScrollBar && hScrollBar.Value != 0)
        {
            OffsetControls(hScrollBar.Value, 0);
            hScrollBar.Value = 0;
        }

        if (!showVertScrollBar && vScrollBar.Value != 0)
        {
            OffsetControls(0, vScrollBar.Value);
            vScrollBar.Value = 0;
        }

        if (showHorzScrollBar)
        {
            hScrollBar.Minimum = 0;
            // With Maximum = Right − 1 and LargeChange = Width, a bar following the usual Windows
            // Forms range rule stops at Right − Width. For example, Right 500 and Width 200 stop
            // at 300, exactly the overflow.
            hScrollBar.Maximum = boundsRect.Right - 1;
            hScrollBar.SmallChange = 5;
            hScrollBar.LargeChange = Width;
        }

        if (showVertScrollBar)
        {
            vScrollBar.Minimum = 0;
            vScrollBar.Maximum = boundsRect.Bottom - 1;
            vScrollBar.SmallChange = 5;
            vScrollBar.LargeChange = Height;
        }

        if (showVertScrollBar)
        {
            // When both bars show, the vertical bar is shortened by the horizontal bar's height so
            // the two don't overlap in the bottom-right corner.
            vScrollBar.Location = new Point(Width - UXStyleGuides.UXVScrollBarArrowWidth, 0);
            int barHeight = Height;
            if (showHorzScrollBar)
            {
                barHeight -= UXStyleGuides.UXHScrollBarArrowHeight;
            }

            vScrollBar.Size = new Size(UXStyleGuides.UXVScrollBarArrowWidth, barHeight);
        }

        if (showHorzScrollBar)
        {
            hScrollBar.Location = new Point(0, Height - UXStyleGuides.UXHScrollBarArrowHeight);
            int barWidth = Width;
            if (showVertScrollBar)
            {
                barWidth -= UXStyleGuides.UXVScrollBarArrowWidth;
            }

            hScrollBar.Size = new Size(barWidth, UXStyleGuides.UXHScrollBarArrowHeight);
        }

        hScrollBar.Visible = showHorzScrollBar;
        vScrollBar.Visible = showVertScrollBar;
    }

    /// <summary>
    /// Value is assigned last so it is checked against the new Minimum and Maximum rather than the
    /// old range.
    /// </summary>
    private void SetScrollBarProps(ScrollBar scrollBar, int largeChange, int smallChange, int min, int max, int value)
    {
        scrollBar.LargeChange = largeChange;
        scrollBar.SmallChange = smallChange;
        scrollBar.Minimum = min;
        scrollBar.Maximum = max;
        scrollBar.Value = value;
    }

    private void OnHorzScrollBarScroll(object sender, ScrollEventArgs e)
    {
        // Old minus new: moving the bar from 0 to 5 gives −5, so children move 5 pixels left or
        // up.
        int offset = e.OldValue - e.NewValue;
        if (offset != 0)
        {
            OffsetControls(offset, 0);
        }
    }

    private void OnVertScrollBarScroll(object sender, ScrollEventArgs e)
    {
        int offset = e.OldValue - e.NewValue;
        if (offset != 0)
        {
            OffsetControls(0, offset);
        }
    }

    private void OffsetControls(int xOffset, int yOffset)
    {
        // Layout is suspended while every child moves, then one layout pass is forced at the end.
        SuspendLayout();
        foreach (Control control in Controls)
        {
            if (!control.Equals(vScrollBar) && !control.Equals(hScrollBar))
            {
                control.Location = new Point(control.Location.X + xOffset, control.Location.Y + yOffset);
            }
        }

        ResumeLayout(false);
        PerformLayout();
    }
}
