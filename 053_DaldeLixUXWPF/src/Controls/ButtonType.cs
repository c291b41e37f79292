/*
 * Back, Next and Done button kinds, used only inside this assembly.
 */
namespace DaldeLix.UX.WPF.Controls
{
    internal enum ButtonType
    {
        Back,
        Next,
        Done,
    }
}
