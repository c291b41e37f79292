/*
 * Icon size choice, Large or Medium. None is the zero default.
 */
namespace DaldeLix.UX.WPF.Controls
{
    public enum UXIconType
    {
        None,
        Large,
        Medium
    }
}
