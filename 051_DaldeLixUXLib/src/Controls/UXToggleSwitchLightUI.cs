/*
 * A designer-hidden, obsolete subclass that only builds a UXToggleSwitch with the LightUI scheme.
 */
using System;
using System.ComponentModel;

namespace DaldeLix.UXLib.Controls
{
  [ToolboxItem(false)]
  [Obsolete("Use UXToggleSwitch with a LightUI color scheme instead")]
  public class UXToggleSwitchLightUI : UXToggleSwitch
  {
    public UXToggleSwitchLightUI()
      : base(UXCheckBox.ColorScheme.LightUI)
    {
    }
  }
}
