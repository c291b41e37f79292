/*
 * Wraps a lock screen dialog from the WinForms layer behind ILockScreenDialog, so callers get
 * results as UXDialogResult. The inner dialog is built either by the parameterized constructor or
 * by calling InitDialog after the parameterless one. It must exist before ShowDialog, while
 * CloseDialog does nothing when it is absent.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using DaldeLix.Common;
using DaldeLix.UXLib.Dialogs.WinForms;
using LockScreenDialog = DaldeLix.UXLib.Dialogs.WinForms.LockScreenDialog;

namespace DaldeLix.UXLib.Dialogs
{
    public class UXLockScreenDialog : ILockScreenDialog, IDisposable
    {
        protected LockScreenDialog dialog;
        public UXLockScreenDialog()
        {
            // Protect against interfaces and serialization
        }

        public UXLockScreenDialog(string promptText, int numSecondsToWait)
        {
            InitDialog(promptText, numSecondsToWait);
        }

        [SuppressMessage("csharpsquid", "S2953", Justification = "Public API")]
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Checking IsDisposed keeps a repeated Dispose call from disposing the inner
                // dialog a second time.
                if (dialog != null && !dialog.IsDisposed)
                {
                    dialog.Dispose();
                }
            }
        }

        public void CloseDialog()
        {
            dialog?.CloseDialog();
        }

        public void InitDialog(string promptText, int numSecondsToWait)
        {
            // Each call builds a new inner dialog; only the one held here when Dispose runs is
            // disposed.
            dialog = new LockScreenDialog(promptText, numSecondsToWait);
        }
        public virtual UXDialogResult ShowDialog()
        {
            if (dialog == null)
            {
                throw new NullReferenceException($"{ nameof(dialog) } was not initialized");
            }

            return BaseDialog.MapResult(dialog.ShowDialog());
        }
    }
}
