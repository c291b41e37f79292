using System;
using DaldeLix.Common;
using DaldeLix.UXLib.Controls;

namespace DaldeLix.UXLib.Dialogs.WinForms
{
    /// <summary>
    /// A toast in the theme's toaster colours: the request's title and message in a small borderless window at the
    /// bottom right of the screen, with a close box, and a progress image while ImageType is Spinning. It ends when
    /// the user clicks it (Clicked), closes it (CloseBoxClicked) or after ten seconds (TimerExpired).
    /// </summary>
    public class ToasterDialog : BaseForm
    {
        private const int DisplayMilliseconds = 10000;
        private readonly Timer timer;

        public ToasterDialog(ToasterMsgRequest request)
        {
            Text = request?.Title ?? string.Empty;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            TopMost = true;
            ShowBorders = true;
            BackColor = UXClarity.Instance.ToasterBackColor;
            Size = new Size(340, 110);
            Padding = new Padding(12, 8, 4, 12);
            var screen = Screen.PrimaryScreen.WorkingArea;
            Location = new Point(screen.Right - Width - 8, screen.Bottom - Height - 8);

            var closeBox = new UXImageButton
            {
                Dock = DockStyle.Right,
                Width = 28,
                ImageNormal = Resources.WindowControlCloseNormal,
                ImageHover = Resources.WindowControlCloseHover,
                ImagePressed = Resources.WindowControlClosePress
            };
            closeBox.Click += (s, e) => End(ToasterMsgResult.CloseBoxClicked);
            var header = new Label
            {
                Dock = DockStyle.Top,
                Height = 28,
                Text = Text,
                Font = UXClarity.Instance.ToasterHeaderFont,
                ForeColor = UXClarity.Instance.ToasterHeaderTextColor,
                TextAlign = ContentAlignment.MiddleLeft
            };
            var message = new Label
            {
                Dock = DockStyle.Fill,
                Text = request?.Message ?? string.Empty,
                Font = UXClarity.Instance.ToasterPromptFont,
                ForeColor = UXClarity.Instance.ToasterPromptTextColor
            };
            var progress = new PictureBox
            {
                Dock = DockStyle.Left,
                Width = 40,
                SizeMode = PictureBoxSizeMode.CenterImage,
                Image = Resources.ProgressLoaderLightUI_01,
                Visible = request?.ImageType == ToasterImageType.Spinning
            };
            foreach (var control in new Control[] { header, message, progress })
            {
                control.Click += (s, e) => End(ToasterMsgResult.Clicked);
            }

            Click += (s, e) => End(ToasterMsgResult.Clicked);
            Controls.Add(message);
            Controls.Add(progress);
            Controls.Add(header);
            Controls.Add(closeBox);

            ToasterResult = ToasterMsgResult.CloseBoxClicked;
            timer = new Timer { Interval = DisplayMilliseconds };
            timer.Tick += (s, e) => End(ToasterMsgResult.TimerExpired);
            Shown += (s, e) => timer.Start();
        }

        public ToasterMsgResult ToasterResult { get; private set; }

        public new void CloseDialog()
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
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => End(result)));
                return;
            }

            timer.Stop();
            ToasterResult = result;
            Close();
        }
    }
}
