/*
 * A base class for user controls. It tracks hover and press from mouse events in the IsBrowsed and
 * IsPressed flags. It repaints whenever those flags, focus or Enabled change, so subclasses can
 * draw state-dependent looks.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DaldeLix.UXLib.Controls
{
  [ToolboxItem(false)]
  public class UXUserControl : UserControl
  {
    protected UXUserControl()
    {
      // Transparent back colors are allowed, and the style-guide font is assigned directly to
      // base.Font.
      this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
      base.Font = UXStyleGuides.ControlFont;
      this.AutomationId = string.Empty;
    }

    [Bindable(true)]
    [Category("Data")]
    [Description("Sets the user-defined data used for automation testing purposes.")]
    [Localizable(false)]
    [TypeConverter(typeof (StringConverter))]
    [DefaultValue("")]
    public object AutomationId { get; set; }

    protected virtual bool IsBrowsed { get; set; }

    protected virtual bool IsPressed { get; set; }

    protected override void OnEnabledChanged(EventArgs e)
    {
      base.OnEnabledChanged(e);
      this.Invalidate();
    }

    protected override void OnGotFocus(EventArgs e)
    {
      base.OnGotFocus(e);
      this.Invalidate();
    }

    protected override void OnLostFocus(EventArgs e)
    {
      base.OnLostFocus(e);
      this.Invalidate();
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
      base.OnMouseDown(e);
      // The flag is set after the base handler runs and before Invalidate, so the repaint sees the
      // pressed state.
      this.IsPressed = true;
      this.Invalidate();
    }

    protected override void OnMouseEnter(EventArgs e)
    {
      base.OnMouseEnter(e);
      this.IsBrowsed = true;
      this.Invalidate();
    }

    protected override void OnMouseLeave(EventArgs e)
    {
      base.OnMouseLeave(e);
      this.IsBrowsed = false;
      this.Invalidate();
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
      base.OnMouseUp(e);
      this.IsPressed = false;
      this.Invalidate();
    }
  }
}
