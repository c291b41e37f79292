/*
 * Left or right content placement. The zero default is Left.
 */
namespace DaldeLix.UX.WPF.Controls
{
    public enum ContentPlacement
    {
        Left,
        Right,
    }
}
