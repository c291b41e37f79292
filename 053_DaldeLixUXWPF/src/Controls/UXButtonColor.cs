/*
 * Button color choices. Blue is the zero default.
 */
using System.Windows;

namespace DaldeLix.UX.WPF.Controls
{
    public enum UXButtonColor
    {
        Blue,
        Green,
        Yellow,
        Red,
        White,
        LightBlue
    }
}
