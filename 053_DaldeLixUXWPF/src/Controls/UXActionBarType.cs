/*
 * Internal action bar layouts, named for one to four buttons.
 */
namespace DaldeLix.UX.WPF.Controls
{
    internal enum UXActionBarType
    {
        OneButton,
        TwoButtons,
        ThreeButtons,
        FourButtons
    }
}
