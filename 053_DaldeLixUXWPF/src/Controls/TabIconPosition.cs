/*
 * Tab icon side. None, the zero default, means no icon side.
 */
namespace DaldeLix.UX.WPF.Controls
{
    public enum TabIconPosition
    {
        None,
        IconLeft,
        IconRight,
    }
}
