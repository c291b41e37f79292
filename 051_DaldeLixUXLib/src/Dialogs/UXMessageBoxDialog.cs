/*
 * Adapts a WinForms message box dialog to IMessageBoxDialog. Both constructors build the inner
 * dialog through InitDialog and then apply an icon, defaulting to UXMessageBoxIcons.None, so the
 * dialog exists from construction on. ShowDialog passes the inner result through
 * BaseDialog.MapResult to return a UXDialogResult. TopMost, CloseDialog and disposal all act on
 * that same inner dialog.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using DaldeLix.UXLib.Dialogs.WinForms;
using MessageBoxDialog = DaldeLix.UXLib.Dialogs.WinForms.MessageBoxDialog;

namespace DaldeLix.UXLib.Dialogs
{
    public class UXMessageBoxDialog : IMessageBoxDialog, IDisposable
    {
        protected MessageBoxDialog dialog;
        /// <summary>
        /// Delegates to the four-argument constructor so both share one initialization path.
        /// </summary>
        public UXMessageBoxDialog(string promptText, string captionText, UXDialogButtons buttons): this(promptText, captionText, buttons, UXMessageBoxIcons.None)
        {
            // Don't use [DefaultValue(UXMessageBoxIcons.None)] object for when used for manual serialization of the options parameter
        }
        public UXMessageBoxDialog(string promptText, string captionText, UXDialogButtons buttons, UXMessageBoxIcons icon)
        {
            InitDialog(promptText, captionText, buttons);
            // SetIcon needs the dialog that InitDialog has just created, so these two calls must
            // stay in this order; swapped, SetIcon would throw.
            SetIcon(icon);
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
                // The IsDisposed check makes a second Dispose call leave the inner dialog alone.
                if (dialog != null && !dialog.IsDisposed)
                {
                    dialog.Dispose();
                }
            }
        }

        /// <summary>
        /// Passes straight through to the inner dialog; no value is kept in this wrapper.
        /// </summary>
        public bool TopMost
        {
            get => dialog.TopMost;
            set => dialog.TopMost = value;
        }

        public void CloseDialog()
        {
            dialog.CloseDialog();
        }

        public void InitDialog(string promptText, string captionText, UXDialogButtons buttons)
        {
            dialog = new MessageBoxDialog(promptText, captionText, buttons);
        }

        public void SetIcon(UXMessageBoxIcons icon)
        {
            if (dialog == null)
            {
                throw new NullReferenceException($"{ nameof(dialog) } was not initialized");
            }
            dialog.SetIcon(icon);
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
