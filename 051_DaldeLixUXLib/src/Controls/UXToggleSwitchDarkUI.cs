/*
 * A designer-hidden, obsolete subclass that only builds a UXToggleSwitch with the DarkUI scheme.
 */
using System;
using System.ComponentModel;

namespace DaldeLix.UXLib.Controls
{
  [ToolboxItem(false)]
  [Obsolete("Use UXToggleSwitch with a DarkUI color scheme instead")]
  public class UXToggleSwitchDarkUI : UXToggleSwitch
  {
    public UXToggleSwitchDarkUI()
      : base(UXCheckBox.ColorScheme.DarkUI)
    {
    }
  }
}
