using System;
using DaldeLix.Common;

namespace DaldeLix.UXLib.Dialogs.WinForms
{
    /// <summary>
    /// A toast: the request's title and message in a small window at the bottom right of the screen. It ends
    /// when the user clicks it (Clicked), closes it (CloseBoxClicked) or after ten seconds (TimerExpired).
    /// Plainest working form; issue 11 brings the themed one.
    /// </summary>
    public class ToasterDialog : BaseForm
    {
        private const int DisplayMilliseconds = 10000;
        private readonly Timer timer;

        public ToasterDialog(ToasterMsgRequest request)
        {
            Text = request?.Title ?? string.Empty;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            TopMost = true;
            Size = new Size(320, 120);
            var screen = Screen.PrimaryScreen.WorkingArea;
            Location = new Point(screen.Right - Width - 8, screen.Bottom - Height - 8);

            var message = new Label { Dock = DockStyle.Fill, Text = request?.Message ?? string.Empty, Padding = new Padding(8) };
            message.Click += (s, e) => End(ToasterMsgResult.Clicked);
            Controls.Add(message);

            ToasterResult = ToasterMsgResult.CloseBoxClicked;
            timer = new Timer { Interval = DisplayMilliseconds };
            timer.Tick += (s, e) => End(ToasterMsgResult.TimerExpired);
            Shown += (s, e) => timer.Start();
        }

        public ToasterMsgResult ToasterResult { get; private set; }

        public void CloseDialog()
        {
            End(ToasterResult);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                timer.Dispose();
            }

            base.Dispose(disposing);
        }

        private void End(ToasterMsgResult result)
        {
            timer.Stop();
            ToasterResult = result;
            Close();
        }
    }
}
