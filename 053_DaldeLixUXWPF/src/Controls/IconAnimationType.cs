/*
 * Icon animation choice: None by default, or Move.
 */
namespace DaldeLix.UX.WPF.Controls
{
    public enum IconAnimationType
    {
        None,
        Move,
    }
}
