/*
 * Presents a check box as a toggle switch. SetImage picks one of sixteen bitmaps by color scheme,
 * then by the first matching state of disabled, pressed or hovered, then by the checked value.
 * When AutoTextStyle is not None, AutoToggleText rewrites the label from resource strings whenever
 * the text, the style or the checked state changes, so text assigned by a caller is replaced by
 * the matching wording.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Runtime.InteropServices;

namespace DaldeLix.UXLib.Controls
{
  [ToolboxItem(true)]
  public class UXToggleSwitch : UXCheckBox
  {
    private UXToggleSwitch.ToggleSwitchAutoTextStyle autoTextStyle;

    public UXToggleSwitch()
    {
      this.XImagePad = 8;
      this.SetImage();
    }

    public UXToggleSwitch(UXCheckBox.ColorScheme scheme)
      : this()
    {
      this.Scheme = scheme;
    }

    /// <summary>
    /// This property is hidden from the designer and from serialization. As a new auto-property it
    /// keeps its own value and does not move the switch; SwitchAlign positions the switch.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public new ContentAlignment CheckAlign { get; set; }

    public override string Text
    {
      get => base.Text;
      // The base text is stored first and then overwritten by AutoToggleText when a style is
      // active. For example, with OnOff set and Checked false, assigning "Foo" leaves strOff as
      // the text.
      set
      {
        base.Text = value;
        this.AutoToggleText();
      }
    }

    [Category("Appearance")]
    [DefaultValue(UXToggleSwitch.ToggleSwitchAutoTextStyle.None)]
    [Description("Controls if and how automatic text updates occur for the control.")]
    public UXToggleSwitch.ToggleSwitchAutoTextStyle AutoTextStyle
    {
      get => this.autoTextStyle;
      set
      {
        this.autoTextStyle = value;
        this.AutoToggleText();
      }
    }

    public override Color ForeColor
    {
      get
      {
        // Under DarkUI the color depends only on Enabled, and any assigned value is ignored. Other
        // schemes use the base ForeColor.
        return this.Scheme == UXCheckBox.ColorScheme.DarkUI ? (this.Enabled ? UXStyleGuides.ControlTextColorDarkBg : UXStyleGuides.ControlTextColorDisabled) : base.ForeColor;
      }
    }

    [Bindable(true)]
    [Localizable(true)]
    [DefaultValue(ContentAlignment.MiddleLeft)]
    public ContentAlignment SwitchAlign
    {
      get => base.CheckAlign;
      set
      {
        base.CheckAlign = value;
        this.Invalidate();
      }
    }

    protected override void OnCheckedChanged(EventArgs e)
    {
      base.OnCheckedChanged(e);
      this.AutoToggleText();
    }

    protected override void SetImage()
    {
      // Any scheme other than DarkUI falls through to the light bitmaps. Within a scheme, disabled
      // takes priority over pressed, and pressed over hovered.
      if (this.Scheme == UXCheckBox.ColorScheme.DarkUI)
      {
        if (!this.Enabled)
          this.Image = this.Checked ? Resources.ToggleDarkUIDisabledOn : Resources.ToggleDarkUIDisabledOff;
        else if (this.IsPressed)
          this.Image = this.Checked ? Resources.ToggleDarkUIPressedOn : Resources.ToggleDarkUIPressedOff;
        else if (this.IsBrowsed)
          this.Image = this.Checked ? Resources.ToggleDarkUIHoverOn : Resources.ToggleDarkUIHoverOff;
        else
          this.Image = this.Checked ? Resources.ToggleDarkUINormalOn : Resources.ToggleDarkUINormalOff;
      }
      else if (!this.Enabled)
        this.Image = this.Checked ? Resources.ToggleLightUIDisabledOn : Resources.ToggleLightUIDisabledOff;
      else if (this.IsPressed)
        this.Image = this.Checked ? Resources.ToggleLightUIPressedOn : Resources.ToggleLightUIPressedOff;
      else if (this.IsBrowsed)
        this.Image = this.Checked ? Resources.ToggleLightUIHoverOn : Resources.ToggleLightUIHoverOff;
      else
        this.Image = this.Checked ? Resources.ToggleLightUINormalOn : Resources.ToggleLightUINormalOff;
    }

    private void AutoToggleText()
    {
      // This writes base.Text rather than Text so that the Text setter, which calls back here, is
      // not re-entered. None matches no case and leaves the text as it is.
      switch (this.autoTextStyle)
      {
        case UXToggleSwitch.ToggleSwitchAutoTextStyle.OnOff:
          base.Text = this.Checked ? Resources.strOn : Resources.strOff;
          break;
        case UXToggleSwitch.ToggleSwitchAutoTextStyle.YesNo:
          base.Text = this.Checked ? Resources.strYes : Resources.strNo;
          break;
        case UXToggleSwitch.ToggleSwitchAutoTextStyle.EnabledDisabled:
          base.Text = this.Checked ? Resources.strEnabled : Resources.strDisabled;
          break;
      }
    }

    [ComVisible(true)]
    public enum ToggleSwitchAutoTextStyle
    {
      None,
      OnOff,
      YesNo,
      EnabledDisabled,
    }
  }
}
