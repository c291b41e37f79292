/*
 * Where an icon sits beside content, or alone with IconOnly.
 */
namespace DaldeLix.UX.WPF.Controls
{
    public enum IconPositionType
    {
        IconLeft,
        IconRight,
        IconOnly,
    }
}
