/*
 * Button sets a dialog can show and the results it can return; in both enums None is the zero
 * default.
 */
using System.Windows.Forms;

namespace DaldeLix.UXLib.Dialogs
{
    #region Enums

    public enum UXDialogButtons
    {
        None,
        Ok,
        OkCancel,
        AbortRetryIgnore,
        YesNoCancel,
        YesNo,
        RetryCancel,
    }

    public enum UXDialogResult
    {
        None,
        Ok,
        Cancel,
        Abort,
        Retry,
        Ignore,
        Yes,
        No,
        TryAgain,
        Continue,
    }

    #endregion
}
