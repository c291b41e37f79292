/*
 * Contract for a disposable reboot or shutdown prompt, set up with text, a shutdown flag and
 * RebootSettings.
 */
using System;
using DaldeLix.Common;

namespace DaldeLix.UXLib.Dialogs
{
    public interface IRebootDialog : IDisposable
    {
        void InitDialog( string promptText, bool bShutdown, RebootSettings settings );

        void CloseDialog();

        UXDialogResult ShowDialog();
    }
}
