using System;
using DaldeLix.UXLib.Controls;
using DaldeLix.UXLib.Dialogs.WinForms;

namespace DaldeLix.UXLib.Console
{
    /// <summary>
    /// A modal window of the console (a wizard, for example): a header with an icon, a text and a close button
    /// that cancels the window, above the content that derived forms add.
    /// </summary>
    public class ConsoleModal : BaseForm
    {
        protected Panel panelTop;
        protected UXImageButton buttonClose;
        private readonly PictureBox pictureBoxHeaderIcon;
        private readonly Label labelHeader;

        public ConsoleModal()
        {
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            BackColor = Color.White;

            panelTop = new Panel { Dock = DockStyle.Top, Height = 48, Padding = new Padding(12, 0, 0, 0) };
            pictureBoxHeaderIcon = new PictureBox { Dock = DockStyle.Left, Width = 40, SizeMode = PictureBoxSizeMode.CenterImage, Visible = false };
            labelHeader = new Label
            {
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleLeft,
                Font = UXClarity.Instance.ConsoleModalHeaderFont,
                ForeColor = UXClarity.Instance.ConsoleModalHeaderTextColor
            };
            buttonClose = new UXImageButton
            {
                Dock = DockStyle.Right,
                Width = 46,
                DialogResult = DialogResult.Cancel,
                ImageNormal = Resources.WindowControlCloseNormal,
                ImageHover = Resources.WindowControlCloseHover,
                ImagePressed = Resources.WindowControlClosePress
            };
            panelTop.Controls.Add(labelHeader);
            panelTop.Controls.Add(pictureBoxHeaderIcon);
            panelTop.Controls.Add(buttonClose);
            Controls.Add(panelTop);
            CancelButton = buttonClose;
        }

        /// <summary>
        /// Text of the header, also the window's title.
        /// </summary>
        public string HeaderText
        {
            get => labelHeader.Text;
            set
            {
                labelHeader.Text = value;
                Text = value;
            }
        }

        /// <summary>
        /// Icon left of the header text; none when null.
        /// </summary>
        public Image HeaderIcon
        {
            get => pictureBoxHeaderIcon.Image;
            set
            {
                pictureBoxHeaderIcon.Image = value;
                pictureBoxHeaderIcon.Visible = value != null;
            }
        }
    }
}
