/*
 * Subclass whose only job is to fix Scheme to LightUI; it is also hidden from the toolbox.
 */
using System;
using System.ComponentModel;

namespace DaldeLix.UXLib.Controls;

[ToolboxItem(false)]
[Obsolete("Use UXWindowControls with a LightUI color scheme instead")]
public class UXWindowControlsLightUI : UXWindowControls
{
    public UXWindowControlsLightUI() : base(ColorScheme.LightUI) { }
}
