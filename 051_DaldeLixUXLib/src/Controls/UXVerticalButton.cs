/*
 * A left-navigation button whose caption is drawn rotated to read bottom to top, with a one-pixel
 * divider on its right edge. Colors are chosen by state, checked in the order disabled, pressed,
 * hovered, normal. Every back color is the same left-nav color, so only the text color changes
 * with state. Assigned BackColor and ForeColor values are discarded, and both, like Font, are
 * hidden from the designer.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DaldeLix.UXLib.Controls
{
  [ToolboxItem(true)]
  public class UXVerticalButton : UXBaseButton
  {
    private static readonly Color normalBackColor = UXStyleGuides.LeftNavNormalBackColor;
    private static readonly Color normalTextColor = UXStyleGuides.LeftNavMainItemHeaderTextColor;
    private static readonly Color hoverBackColor = UXStyleGuides.LeftNavNormalBackColor;
    private static readonly Color hoverTextColor = Color.FromArgb(0, 133, 195);
    private static readonly Color downBackColor = UXStyleGuides.LeftNavNormalBackColor;
    private static readonly Color downTextColor = Color.FromArgb(102, 102, 102);
    private static readonly Color disabledBackColor = UXStyleGuides.LeftNavNormalBackColor;
    private static readonly Color disabledTextColor = Color.FromArgb(byte.MaxValue, 221, 221, 221);

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override Color BackColor
    {
      get
      {
        if (!this.Enabled)
          return UXVerticalButton.disabledBackColor;
        if (this.IsPressed)
          return UXVerticalButton.downBackColor;
        return this.IsBrowsed ? UXVerticalButton.hoverBackColor : UXVerticalButton.normalBackColor;
      }
      // The setter is left empty so neither code nor the designer can change the state colors.
      set
      {
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override Color ForeColor
    {
      get
      {
        if (!this.Enabled)
          return UXVerticalButton.disabledTextColor;
        if (this.IsPressed)
          return UXVerticalButton.downTextColor;
        return this.IsBrowsed ? UXVerticalButton.hoverTextColor : UXVerticalButton.normalTextColor;
      }
      set
      {
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override Font Font
    {
      get => base.Font;
      set => base.Font = value;
    }

    protected override void OnPaint(PaintEventArgs pevent)
    {
      this.PaintBackground(pevent);
      SizeF sizeF = pevent.Graphics.MeasureString(this.Text, this.Font);
      // This centers the rotated text's height across the padded width. For Width 40, no padding
      // and a 14-pixel-high string, textLeft is 20 - 7 = 13.
      int textLeft = (this.Width + this.Padding.Left - this.Padding.Right) / 2 - (int) sizeF.Height / 2;
      // After the -90 degree turn, text runs upward from the origin, so starting at width + 10
      // leaves a 10-pixel top margin. A 60-pixel string spans y 10 to 70.
      float textTop = (float) (sizeF.Width + 10.0);
      using (SolidBrush solidBrush = new SolidBrush(this.ForeColor))
      {
        pevent.Graphics.TranslateTransform(textLeft, textTop);
        pevent.Graphics.RotateTransform(-90f);
        pevent.Graphics.DrawString(this.Text, this.Font, solidBrush, 0.0f, 0.0f);
        if (this.Focused && this.ShowFocusCues)
        {
          Rectangle rectangle = new Rectangle(0, 0, (int) sizeF.Width, (int) sizeF.Height);
          rectangle.Inflate(3, 3);
          ControlPaint.DrawFocusRectangle(pevent.Graphics, rectangle);
        }
        // The rotation and translation are undone in reverse order so the divider below is drawn
        // in untransformed coordinates.
        pevent.Graphics.RotateTransform(90f);
        pevent.Graphics.TranslateTransform(-textLeft, -textTop);
      }
      using (Pen pen = new Pen(UXStyleGuides.LeftNavDividerColor))
        pevent.Graphics.DrawLine(pen, this.Width - 1, 0, this.Width - 1, this.Height);
    }
  }
}
