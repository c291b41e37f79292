/*
 * Subclass whose only job is to fix Scheme to DarkUI; it is hidden from the toolbox.
 */
using System;
using System.ComponentModel;

namespace DaldeLix.UXLib.Controls;

[ToolboxItem(false)]
[Obsolete("Use UXWindowControls with a DarkUI color scheme instead")]
public class UXWindowControlsDarkUI : UXWindowControls
{
    public UXWindowControlsDarkUI() : base(ColorScheme.DarkUI) { }
}
