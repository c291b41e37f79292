/*
 * Contract for a disposable message box set up with text, caption, a button set and an icon;
 * ShowDialog returns the user's UXDialogResult.
 */
using System;

namespace DaldeLix.UXLib.Dialogs
{
    public interface IMessageBoxDialog : IDisposable
    {
        void CloseDialog();

        void InitDialog( string promptText, string captionText, UXDialogButtons buttons );

        void SetIcon( UXMessageBoxIcons icon );

        UXDialogResult ShowDialog();

        bool TopMost { get; set; }
    }
}
