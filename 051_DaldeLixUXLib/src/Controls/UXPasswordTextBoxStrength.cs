/*
 * Password strength levels in rising order, with None as the zero default.
 */
using System.Windows.Forms;

namespace DaldeLix.UXLib.Controls
{
    public enum UXPasswordTextBoxStrength
    {
        None,
        Low,
        Medium,
        High,
    }
}
