/*
 * Link sizes. The zero default is Medium, not the smallest size.
 */
namespace DaldeLix.UX.WPF.Controls
{
    public enum UXLinkSize
    {
        Medium,
        Large,
        Small,
        Mini
    }
}
