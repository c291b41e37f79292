/*
 * Tile size modes. Small is the zero default.
 */
namespace DaldeLix.UX.WPF.Controls
{
    public enum UXTileMode
    {
        Small,
        Medium,
        Large,
    }
}
