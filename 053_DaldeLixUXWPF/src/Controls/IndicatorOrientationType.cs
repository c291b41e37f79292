/*
 * The edge an indicator sits on. Bottom is the zero default.
 */
namespace DaldeLix.UX.WPF.Controls
{
    public enum IndicatorOrientationType
    {
        Bottom,
        Left,
        Top,
        Right,
    }
}
