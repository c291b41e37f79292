/*
 * One of four sides for placement. The zero default is Left.
 */
namespace DaldeLix.UX.WPF.Controls
{
    public enum PlacementArea
    {
        Left,
        Top,
        Right,
        Bottom,
    }
}
