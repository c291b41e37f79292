/*
 * Wraps a WinForms toaster notification behind IToasterDialog, built from a ToasterMsgRequest at
 * construction. It offers both Show and ShowDialog, and ShowDialog returns nothing; the outcome is
 * read afterwards from ToasterResult. IsActive, Visible and ToasterResult read the inner dialog
 * directly, so IsActive turns false once that dialog is disposed.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using DaldeLix.Common;
using DaldeLix.UXLib.Dialogs.WinForms;
using ToasterDialog = DaldeLix.UXLib.Dialogs.WinForms.ToasterDialog;

namespace DaldeLix.UXLib.Dialogs
{   
    public class UXToasterDialog : IToasterDialog, IDisposable
    {
        /// <summary>
        /// Private rather than protected, so subclasses cannot reach the inner dialog.
        /// </summary>
        private ToasterDialog dialog;   
       
		/// <summary>
        /// Create a new instance of UXToaster dialog
        /// </summary>
        /// <param name="info"> toaster message request </param>
        public UXToasterDialog(ToasterMsgRequest info)
        {
            InitDialog(info);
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
                if (dialog != null && !dialog.IsDisposed)
                {
                    dialog.Dispose();
                }
            }

        }

        public bool IsActive
        {
            get
            {
                // Reports disposal, not visibility: a hidden toaster that has not been disposed
                // still counts as active.
                return !dialog.IsDisposed;
            }
        }

        public ToasterMsgResult ToasterResult
        {
            get
            {
                return dialog.ToasterResult;
            }
        }

        public bool Visible
        {
            get
            {
                return dialog.Visible;
            }
        }

        public void CloseDialog()
        {
            dialog.CloseDialog();
        }

        public void InitDialog(ToasterMsgRequest info)
        {
            dialog = new ToasterDialog(info);

        }

        public void Show()
        {
            dialog.Show();
        }

        /// <summary>
        /// Returns no result; callers read ToasterResult once it completes.
        /// </summary>
        public virtual void ShowDialog()
        {
            dialog.ShowDialog();
        }
    }
}
