using System;

namespace DaldeLix.UXLib.Dialogs.WinForms
{
    /// <summary>
    /// Base of the UX forms: a borderless form that draws its own one-pixel border (ShowBorders) and a size grip
    /// in its lower right corner (ShowGripImage), and that can be closed from any thread.
    /// </summary>
    public class BaseForm : Form
    {
        private bool showBorders;
        private bool showGripImage;

        public BaseForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>True lets the user resize the form.</summary>
        public bool IsSizable
        {
            get => FormBorderStyle == FormBorderStyle.Sizable || FormBorderStyle == FormBorderStyle.SizableToolWindow;
            set => FormBorderStyle = value ? FormBorderStyle.Sizable : FormBorderStyle.None;
        }

        /// <summary>True draws a border around the form.</summary>
        public bool ShowBorders
        {
            get => showBorders;
            set
            {
                showBorders = value;
                Invalidate();
            }
        }

        /// <summary>True draws a size grip in the lower right corner.</summary>
        public bool ShowGripImage
        {
            get => showGripImage;
            set
            {
                showGripImage = value;
                Invalidate();
            }
        }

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

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (showGripImage)
            {
                ControlPaint.DrawSizeGrip(e.Graphics, BackColor, ClientSize.Width - 16, ClientSize.Height - 16, 16, 16);
            }

            if (showBorders)
            {
                using (var pen = new Pen(UXClarity.Instance.DialogBorderColor))
                {
                    e.Graphics.DrawRectangle(pen, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
                }
            }
        }
    }
}
