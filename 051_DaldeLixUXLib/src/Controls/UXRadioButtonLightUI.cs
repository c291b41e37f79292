/*
 * Preselects the LightUI scheme through the base constructor; marked obsolete and hidden from the
 * toolbox.
 */
using System;
using System.ComponentModel;

namespace DaldeLix.UXLib.Controls
{
    [ToolboxItem(false)]
    [Obsolete("Use UXRadioButton with a LightUI color scheme instead")]
    public class UXRadioButtonLightUI : UXRadioButton
    {
        public UXRadioButtonLightUI() : base(ColorScheme.LightUI)
        {
        }
    }
}
