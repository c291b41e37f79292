/*
 * Message box built on PromptDialog, with a caption, prompt text, a chosen button set, an optional
 * default button and an icon from the UXClarity images. The constructors chain from fewest to most
 * arguments, so each longer one runs the shorter ones first and then adds its extra setting. Each
 * static Show overload builds one, shows it modally, returns its DialogResult and disposes it.
 * Every window asks Windows for the topmost extended style.
 */
using System.Windows.Forms;
using DaldeLix.UXLib.Controls;

namespace DaldeLix.UXLib.Dialogs.WinForms
{
    public class MessageBoxDialog : PromptDialog
    {
        /// <summary>
        /// Info is the starting icon; constructors that take an icon replace it through SetIcon.
        /// </summary>
        public MessageBoxDialog()
        {
            ButtonAlignment = UXButtonAlignType.Right;
            SetDefaultButtonHandler();
            SetIcon(UXMessageBoxIcons.Info);
        }

        public MessageBoxDialog(string promptText,
                string captionText, UXDialogButtons buttons)
            : this()
        {
            HeaderText = captionText;
            PromptText = promptText;
            DialogButtons = buttons;
        }

        public MessageBoxDialog(string promptText,
            string captionText, UXDialogButtons buttons, UXMessageBoxIcons icon)
            : this(promptText, captionText, buttons)
        {
            SetIcon(icon);
        }

        public MessageBoxDialog(string promptText,
            string captionText, UXDialogButtons buttons, UXMessageBoxIcons icon, UXDialogDefaultButton defaultButton)
            : this(promptText, captionText, buttons, icon)
        {
            DefaultButton = defaultButton;
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams mbp = base.CreateParams;
                // WS_EX_TOPMOST is the Win32 extended style that keeps a window above all
                // non-topmost windows; OR-ing it into CreateParams applies it when the window
                // handle is created.
                const int WS_EX_TOPMOST = 0x00000008;
                mbp.ExStyle = mbp.ExStyle | WS_EX_TOPMOST;
                return mbp;
            }
        }

        public void SetIcon(UXMessageBoxIcons icon)
        {
            // Any value not listed clears the image instead of keeping the previous one.
            switch (icon)
            {
                case UXMessageBoxIcons.Critical:
                    PictureImage = UXClarity.Instance.DialogCritical; break;
                case UXMessageBoxIcons.Question:
                    PictureImage = UXClarity.Instance.DialogQuestion; break;
                case UXMessageBoxIcons.Warning:
                    PictureImage = UXClarity.Instance.DialogWarning; break;
                case UXMessageBoxIcons.Info:
                    PictureImage = UXClarity.Instance.DialogInfo; break;
                case UXMessageBoxIcons.Success:
                    PictureImage = UXClarity.Instance.DialogSuccess; break;
                default:
                    PictureImage = null; break;
            }
        }

        public static DialogResult Show(string promptText, string captionText,
            UXDialogButtons buttons)
        {
            using (MessageBoxDialog mbd = new MessageBoxDialog(promptText, captionText, buttons))
            {
                // ShowDialog blocks until the dialog closes; the result is read before the using
                // block disposes the dialog.
                mbd.ShowDialog();
                return mbd.DialogResult;
            }
        }

        public static DialogResult Show(string promptText, string captionText,
            UXDialogButtons buttons, UXMessageBoxIcons icon)
        {
            using (MessageBoxDialog mbd = new MessageBoxDialog(promptText, captionText, buttons, icon))
            {
                mbd.ShowDialog();
                return mbd.DialogResult;
            }
        }

        public static DialogResult Show(string promptText, string captionText,
            UXDialogButtons buttons, UXMessageBoxIcons icon, UXDialogDefaultButton defaultButton)
        {
            using (MessageBoxDialog mbd = new MessageBoxDialog(promptText, captionText, buttons, icon, defaultButton))
            {
                mbd.ShowDialog();
                return mbd.DialogResult;
            }
        }
    }
}
