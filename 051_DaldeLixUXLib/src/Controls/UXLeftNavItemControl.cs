/*
 * Draws a nav entry's header as a button face, with header text and an optional description below
 * it, and keeps its own Height equal to what that text needs at the current width. Changing Text,
 * DescriptionText or IsSubItem, or resizing, calls ResizeControl, which measures through
 * CalculateSize and writes back only the height. Selected switches between the normal and selected
 * font and colour and repaints. The fonts, colours and padding are set by the owner, as
 * UXLeftNavItem does.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace DaldeLix.UXLib.Controls;

[ToolboxItem(false)]
public class UXLeftNavItemControl : UXBaseButton
{
    private string description;
    private bool isSubItem;
    private bool selected;

    public UXLeftNavItemControl()
    {
        BackColor = Color.Transparent;
        TextAlign = ContentAlignment.MiddleLeft;
        AutoSize = true;
        Text = string.Empty;
        TabIndex = 0;
        description = string.Empty;
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Color DescriptionColor { get; set; }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Font DescriptionFont { get; set; }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string DescriptionText
    {
        get { return description; }
        set
        {
            description = value;
            ResizeControl();
        }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool IsSubItem
    {
        get { return isSubItem; }
        set
        {
            isSubItem = value;
            ResizeControl();
        }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Font NormalFont { get; set; }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Color NormalTextColor { get; set; }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool Selected
    {
        get { return selected; }
        set
        {
            selected = value;
            Invalidate();
        }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Font SelectedFont { get; set; }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Color SelectedTextColor { get; set; }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override string Text
    {
        get { return base.Text; }
        set
        {
            base.Text = value;
            ResizeControl();
        }
    }

    [SuppressMessage("Design", "CA1506:Do not have too many coupled class instances", Justification = "OK")]
    protected override void OnPaint(PaintEventArgs pevent)
    {
        PaintBackground(pevent);

        // Text wraps within the width left after horizontal padding. The header uses the selected
        // or normal font (held in brushClr), and its measured box is also kept as the focus
        // rectangle.
        var usableWidth = Width - (Padding.Left + Padding.Right);
        var xLoc = Padding.Left;
        var yLoc = Padding.Top;

        var focusRectangle = Rectangle.Empty;
        if (string.IsNullOrEmpty(Text) == false)
        {
            var brushClr = selected ? SelectedFont : NormalFont;
            SizeF measuredText = pevent.Graphics.MeasureString(Text, brushClr, usableWidth);
            focusRectangle = new(Padding.Left, yLoc, (int)measuredText.Width, (int)measuredText.Height);
            using (SolidBrush brush = new(selected ? SelectedTextColor : NormalTextColor))
            {
                pevent.Graphics.DrawString(Text, brushClr, brush, new RectangleF(xLoc, yLoc, measuredText.Width, measuredText.Height));
            }
            // Bump 3 pixels from the bottom of the header text
            yLoc += (int)measuredText.Height + 3;
        }

        // Draw the description if necessary
        if (string.IsNullOrEmpty(DescriptionText) == false)
        {
            // The description starts below the header, or at the top padding when there is no
            // header text.
            SizeF desSize = pevent.Graphics.MeasureString(description, DescriptionFont, usableWidth);
            using (SolidBrush brush = new(DescriptionColor))
            {
                pevent.Graphics.DrawString(DescriptionText, DescriptionFont, brush, new RectangleF(xLoc, yLoc, desSize.Width, desSize.Height));
            }
        }

        // If we have focus and focus cues are showing, draw our border
        if (Focused && ShowFocusCues && !focusRectangle.IsEmpty)
        {
            // With no header text, focusRectangle stays empty, so no focus border is drawn even
            // while the control has focus.
            ControlPaint.DrawFocusRectangle(pevent.Graphics, focusRectangle);
        }
    }

    protected override void OnResize(EventArgs e)
    {
        base.OnResize(e);

        ResizeControl();
    }

    private Size CalculateSize(int newWidth)
    {
        // Heights are measured with the style guide's main-entry header and description fonts
        // rather than NormalFont or SelectedFont, and each is rounded to the nearest pixel. A
        // description adds 6 more pixels. Example: padding of 4 top and 4 bottom, a header 17.6
        // high and a description 14.2 high give 8 + 18 + 14 + 6 = 46.
        int usableWidth = newWidth - (Padding.Left + Padding.Right);
        int totalHeight = Padding.Top + Padding.Bottom;
        using (var g = CreateGraphics())
        {
            if (string.IsNullOrEmpty(Text) == false)
            {
                SizeF size = g.MeasureString(Text, UXStyleGuides.LeftNavMainItemHeaderFont, usableWidth);
                totalHeight += (int)(size.Height + 0.5);
            }

            if (string.IsNullOrEmpty(DescriptionText) == false)
            {
                SizeF size2 = g.MeasureString(description, UXStyleGuides.LeftNavMainItemDescriptionFont, usableWidth);
                totalHeight += (int)(size2.Height + 0.5) + 3 + 3; // include spaces
            }
        }

        return new Size(usableWidth, totalHeight);
    }

    private void ResizeControl()
    {
        // Only the height is applied. The width stays whatever docking or the caller set, and it
        // is also the width the text is wrapped against.
        Height = CalculateSize(Width).Height;
    }
}
