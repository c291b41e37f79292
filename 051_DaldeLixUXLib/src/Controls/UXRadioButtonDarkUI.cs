/*
 * Preselects the DarkUI scheme through the base constructor; marked obsolete and hidden from the
 * toolbox.
 */
using System;
using System.ComponentModel;

namespace DaldeLix.UXLib.Controls
{
    [Obsolete("Use UXRadioButton with a DarkUI color scheme instead")]
    [ToolboxItem(false)]
    public class UXRadioButtonDarkUI : UXRadioButton
    {
        public UXRadioButtonDarkUI() : base(ColorScheme.DarkUI)
        {
        }
    }
}
