using System;

namespace DaldeLix.UXLib.Dialogs.WinForms
{
    /// <summary>
    /// Base of the UX forms (plainest working form; issue 11 brings the themed one).
    /// </summary>
    public class BaseForm : Form
    {
        /// <summary>True lets the user resize the form.</summary>
        public bool IsSizable
        {
            get => FormBorderStyle == FormBorderStyle.Sizable || FormBorderStyle == FormBorderStyle.SizableToolWindow;
            set => FormBorderStyle = value ? FormBorderStyle.Sizable : (ShowBorders ? FormBorderStyle.FixedSingle : FormBorderStyle.None);
        }

        /// <summary>True draws a border around the form.</summary>
        public bool ShowBorders { get; set; }

        /// <summary>
        /// Closes the form; may be called from any thread.
        /// </summary>
        public void CloseDialog()
        {
            if (IsDisposed)
            {
                return;
            }

            if (InvokeRequired)
            {
                BeginInvoke(new Action(Close));
            }
            else
            {
                Close();
            }
        }
    }
}
