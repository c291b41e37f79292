/*
 * Icon side choice. The zero default is IconLeft, not None.
 */
namespace DaldeLix.UX.WPF.Controls
{
    public enum IconType
    {
        IconLeft,
        IconRight,
        None,
    }
}
