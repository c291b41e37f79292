/*
 * Asks for a password in a modal prompt, checks it through a caller-supplied ValidateProc and
 * exposes the accepted value as a SecureString. The constructors connect the OK and Cancel
 * buttons, the Enter key and the text box to handlers. OnOkClick runs the validator and then does
 * one of three things: closes with OK, lets the user try again, or ends the dialog with Cancel
 * once retriesAllowed runs out. When retries run out and the validator supplied a message, the
 * message is shown, the inputs are disabled and a four-second timer closes the dialog. The OK
 * button is enabled only while the text box holds text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DaldeLix.Common;
using DaldeLix.UXLib.Controls;
using System.Resources;

namespace DaldeLix.UXLib.Dialogs.WinForms
{

    public class GetPasswordDialog : PromptDialog
    {
        /// <summary>
        /// Validation callback. It receives the typed text and the validateParam given to the
        /// constructor, returns true to accept, and may set errorMsg to text shown in the status
        /// line after a rejection.
        /// </summary>
        public delegate bool ValidateProc(string password, object parm, ref string errorMsg);

        private readonly ValidateProc validateProc;
        private readonly object validateParam;
        private readonly Timer timerClose;
        /// <summary>
        /// Remaining failed attempts; a negative value means unlimited. OnOkClick decrements it
        /// only when it is zero or more, so 2 runs 1, 0, -1 and the third rejection ends the
        /// dialog.
        /// </summary>
        private int retriesAllowed;

        private IContainer components;
        private UXTextBox textBoxCtlPassword;
        private UXCheckBox checkBoxCtlShowPassword;

        public GetPasswordDialog()
        {
            InitializeComponent();
            // True when the active Clarity version is Clarity4 or later; it picks the blue scheme
            // for both controls, otherwise green.
            bool bClarityV1 = UXClarity.Instance.Version >= UXClarity.ClarityVersion.Clarity4;

            this.textBoxCtlPassword.Scheme = bClarityV1 ? UXTextBox.ColorScheme.Blue : UXTextBox.ColorScheme.Green;
            this.textBoxCtlPassword.PasswordChar = UXClarity.Instance.PasswordTextBoxPasswordChar;
            this.textBoxCtlPassword.KeyPress += OnKeyPress;

            this.checkBoxCtlShowPassword.Scheme = bClarityV1 ? UXCheckBox.ColorScheme.Blue : UXCheckBox.ColorScheme.Green;
            this.checkBoxCtlShowPassword.Text = Resources.strShowPasswordChars;
            // Hidden by default; the full constructor shows it when bAllowClearTextEntry is true.
            this.checkBoxCtlShowPassword.Visible = false;
            
            PictureImage = Resources.DialogWarning;

            // Configure standard buttons
            DialogButtons = UXDialogButtons.OkCancel;
            ButtonAlignment = UXButtonAlignType.Right;
            button1.Click += OnOkClick;
            button2.Click += OnCancelClick;

            // Configure "auto-dismiss" of dialog
            this.timerClose = new Timer();
            this.timerClose.Tick += OnCloseTimerTick;
            // Milliseconds the final error stays on screen before OnCloseTimerTick cancels the
            // dialog; OnOkClick is the only place that starts this timer.
            this.timerClose.Interval = 4000;

            // Sets the OK button's initial enabled state from whatever text the box holds after
            // InitializeComponent.
            UpdateControls();
        }

        /// <summary>
        /// Chains to the parameterless constructor for control setup, then stores the validator,
        /// its parameter and the retry budget; a negative retriesAllowed gives unlimited attempts.
        /// </summary>
        public GetPasswordDialog(string strTitle, string strPromptText, string strHelperText, int retriesAllowed, ValidateProc validateProc, object validateParam, bool bAllowClearTextEntry = false)
            : this()
        {
            HeaderText = strTitle;
            PromptText = strPromptText;

            this.textBoxCtlPassword.HelperText = strHelperText;
            this.validateProc = validateProc;
            this.validateParam = validateParam;
            this.retriesAllowed = retriesAllowed;

            this.checkBoxCtlShowPassword.Visible = bAllowClearTextEntry;            
        }

        #region Properties
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UXTextBox CtlPassword
        {
            get { return textBoxCtlPassword; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UXCheckBox CtlShowPassword
        {
            get { return checkBoxCtlShowPassword; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public System.Security.SecureString Password { get; private set; }
        #endregion

        #region WinForms plumbing
        /// <summary>
        /// Places the password box 10 px below the prompt label and, when visible, the checkbox 10
        /// px below the box, adding the box height plus 20 and the checkbox height plus 10 to the
        /// base height. The null checks matter because these fields stay null until
        /// InitializeComponent here runs, which is after the base constructors.
        /// </summary>
        protected override int ResizeClientArea(Point clientLocation, Size clientSize)
        {
            int height = base.ResizeClientArea(clientLocation, clientSize);

            if (textBoxCtlPassword != null)
            {
                textBoxCtlPassword.Location = new Point(this.labelPrompt.Location.X,
                    this.labelPrompt.Bottom + 10);
                height += textBoxCtlPassword.Height + 20;

                if (checkBoxCtlShowPassword != null && checkBoxCtlShowPassword.Visible)
                {
                    this.checkBoxCtlShowPassword.Location = new Point(
                        this.textBoxCtlPassword.Location.X,
                        this.textBoxCtlPassword.Bottom + 10);
                    height += this.checkBoxCtlShowPassword.Height + 10;
                }
            }
            return height;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// 
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// 
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GetPasswordDialog));
            this.textBoxCtlPassword = new DaldeLix.UXLib.Controls.UXTextBox();
            this.checkBoxCtlShowPassword = new DaldeLix.UXLib.Controls.UXCheckBox();
            
            this.SuspendLayout();
            // 
            // labelPrompt
            // 
            resources.ApplyResources(this.labelPrompt, "labelPrompt");
            // 
            // button2
            // 
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // textBoxCtlPassword
            // 
            resources.ApplyResources(this.textBoxCtlPassword, "textBoxCtlPassword");
            this.textBoxCtlPassword.Name = "textBoxCtlPassword";
            this.textBoxCtlPassword.TextChanged += new System.EventHandler(this.OnTextChanged);
            // 
            // checkBoxCtlShowPassword
            // 
            resources.ApplyResources(this.checkBoxCtlShowPassword, "checkBoxCtlShowPassword");
            this.checkBoxCtlShowPassword.Name = "checkBoxCtlShowPassword";
            this.checkBoxCtlShowPassword.CheckedChanged += new System.EventHandler(this.OnCheckboxChanged);
            // 
            // this
            // 
            this.AcceptButton = this.button1;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.button2;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.checkBoxCtlShowPassword);
            this.Controls.Add(this.textBoxCtlPassword);
            this.Name = "GetPasswordDialog";
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.Controls.SetChildIndex(this.labelPrompt, 0);
            this.Controls.SetChildIndex(this.textBoxCtlPassword, 0);
            this.Controls.SetChildIndex(this.checkBoxCtlShowPassword, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        #endregion

        #region Event handlers
        /// <summary>
        /// Puts the caret in the password box and centres the dialog on its parent when it first
        /// appears.
        /// </summary>
        private void OnFormLoad(object sender, EventArgs e)
        {
            textBoxCtlPassword.Focus();
            BringToFront();
            CenterToParent();
            Activate();
        }

        /// <summary>
        /// Leaves Password null so a Cancel result never comes with a value.
        /// </summary>
        private void OnCancelClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Password = null;
            Close();
        }

        private void OnCheckboxChanged(object sender, EventArgs e)
        {
            // '\0' makes the box show the typed characters; unchecking restores the configured
            // mask character.
            textBoxCtlPassword.PasswordChar = checkBoxCtlShowPassword.Checked
                ? '\0'
                : UXClarity.Instance.PasswordTextBoxPasswordChar;

            textBoxCtlPassword.Focus();
        }

        private void OnCloseTimerTick(object sender, EventArgs e)
        {
            // Stopped first so the tick fires once; the dialog then closes with Cancel after the
            // final error has been shown.
            this.timerClose.Stop();
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// 
        /// Allow Enter key to be treated as OK button click
        /// WARN: This means that Enter CANNOT be used as inputs to password!
        /// 
        private void OnKeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
                this.button1.PerformClick();
            }
        }

        /// <summary>
        /// errorMsg is reset to empty before each call, so any message seen afterwards came from
        /// this validation.
        /// </summary>
        private void OnOkClick(object sender, EventArgs e)
        {
            StatusText = string.Empty;
            string errorMsg = string.Empty;

            string password = textBoxCtlPassword.Text;
            if (validateProc(password, validateParam, ref errorMsg))
            {
                // Password was valid; convert to secure string and store in class member for client
                this.Password = StringHelper.StringToSecureString(ref password);
                this.DialogResult = DialogResult.OK;
                Close();
                return;
            }

            // Failed to validate password
            // If we're allowing a limited number of retries and have exhausted them, give up
            if (retriesAllowed >= 0 && --retriesAllowed < 0)
            {
                // Show a message (if any), then quit the dialog with "canceled" result
                if (String.IsNullOrEmpty(errorMsg))
                {
                    this.DialogResult = DialogResult.Cancel;
                    Close();
                    return;
                }
                else
                {
                    // Show an error message, and start the timer to 
                    // auto-dismiss the dialog and return "canceled" result
                    StatusText = errorMsg;

                    // With the text box disabled, OnTextChanged cannot fire, so UpdateControls
                    // never clears the message during the four seconds.
                    this.timerClose.Start();
                    textBoxCtlPassword.Enabled = false;
                    button1.Enabled = false;
                    button2.Enabled = false;
                    button3.Enabled = false;
                    return;
                }
            }

            // Wipes the local copy of the rejected text through StringHelper before the user tries
            // again.
            StringHelper.ClearString(ref password);
            // Without a validator message the status line stays empty and the user can simply
            // retype.
            if (errorMsg != string.Empty)
            {
                // Show an error message, but give another chance
                StatusText = errorMsg;
            }
            textBoxCtlPassword.Focus();
        }

        private void OnTextChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        /// <summary>
        /// Runs from the constructor and on every text change.
        /// </summary>
        private void UpdateControls()
        {
            // Activate/Deactivate Okay button based on presence of
            // password entry in edit field
            button1.Enabled = textBoxCtlPassword.Text != String.Empty;

            // Typing after a rejection clears the old error; an emptied field leaves it showing.
            if (button1.Enabled && StatusText.Length != 0)
                StatusText = string.Empty;
        }
        #endregion
    }
}
