/*
 * Wraps a WinForms reboot dialog behind IRebootDialog, passing the prompt, a shutdown flag and
 * RebootSettings through to it. The parameterless constructor leaves the inner dialog unset, so
 * InitDialog must run before ShowDialog, which throws otherwise. ShowDialog maps the inner result
 * to UXDialogResult via BaseDialog.MapResult, and CloseDialog and Dispose skip a missing dialog.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using DaldeLix.Common;
using DaldeLix.UXLib.Dialogs.WinForms;
using RebootDialog = DaldeLix.UXLib.Dialogs.WinForms.RebootDialog;

namespace DaldeLix.UXLib.Dialogs
{
    public class UXRebootDialog : IRebootDialog, IDisposable
    {
        protected RebootDialog dialog;

        public UXRebootDialog()
        {
            // Protect against interfaces and serialization
        }

        public UXRebootDialog(string promptText, bool bShutdown, RebootSettings settings)
        {
            InitDialog(promptText, bShutdown, settings);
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
                // Checking IsDisposed keeps repeated Dispose calls from disposing the inner dialog
                // again.
                if (dialog != null && !dialog.IsDisposed)
                {
                    dialog.Dispose();
                }
            }
        }


        public void CloseDialog()
        {
            // This null check lets a wrapper that was never initialized be closed without error.
            if (dialog != null)
            {
                dialog.CloseDialog();
            }            
        }

        public void InitDialog(string promptText, bool bShutdown, RebootSettings settings)
        {
            dialog = new RebootDialog(promptText, bShutdown, settings);
        }

        public virtual UXDialogResult ShowDialog()
        {
            if (dialog == null)
            {
                throw new NullReferenceException($"{nameof(dialog)} was not initialized");
            }

            return BaseDialog.MapResult(dialog.ShowDialog());
        }
    }
}
