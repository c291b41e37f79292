/*
 * Whether OS transparency is on. The zero default is Disabled.
 */
namespace DaldeLix.UX.WPF.Controls
{
    public enum OSTransparencyEnum
    {
        Disabled,
        Enabled,
    }
}
