/*
 * Alert count state: none, a single alert, or multiple alerts.
 */
namespace DaldeLix.UX.WPF.Controls
{
    public enum UXAlertState
    {
        None,
        Single,
        Multiple
    }
}
