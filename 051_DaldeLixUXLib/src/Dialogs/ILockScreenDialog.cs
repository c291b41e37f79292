/*
 * Contract for a disposable lock screen dialog that takes a prompt and a wait in seconds.
 */
using System;

namespace DaldeLix.UXLib.Dialogs
{
    public interface ILockScreenDialog : IDisposable
    {
        void InitDialog( string promptText, int numSecondsToWait );

        void CloseDialog();

        UXDialogResult ShowDialog();
    }
}
