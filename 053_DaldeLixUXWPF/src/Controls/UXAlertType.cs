/*
 * Alert kinds, ending with Critical. The zero default is Confirm.
 */
namespace DaldeLix.UX.WPF.Controls
{
    public enum UXAlertType
    {
        Confirm,
        Info,
        Warning,
        Critical
    }
}
