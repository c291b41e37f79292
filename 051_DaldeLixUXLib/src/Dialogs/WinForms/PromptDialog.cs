/*
 * Base for the dialogs here: a wrapping prompt label above whatever a subclass places below it.
 * Setting PromptText calls ResizeForm, and ResizeClientArea measures the text at the client width
 * to size the label and returns its height. GetPasswordDialog calls this version first and adds
 * its own control heights to the result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

namespace DaldeLix.UXLib.Dialogs.WinForms
{
    public class PromptDialog : BaseDialog
    {
        private IContainer components;
        protected Label labelPrompt;

        public PromptDialog()
        {
            InitializeComponent();
            PromptFont = UXClarity.Instance.DialogPromptFont;
            PromptText = string.Empty;
            PromptTextColor = UXClarity.Instance.DialogPromptTextColor;
        }

        #region Properties
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Font PromptFont
        {
            get { return labelPrompt.Font; }
            private set { labelPrompt.Font = value; }
        }

        [Localizable(true)]
        public String PromptText
        {
            get { return labelPrompt.Text; }
            // Every change re-runs form layout through ResizeForm.
            set { labelPrompt.Text = value; ResizeForm(); }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color PromptTextColor
        {
            get { return labelPrompt.ForeColor; }
            // The null check lets this setter run even before the label has been created.
            private set { if (labelPrompt != null) labelPrompt.ForeColor = value; }
        }
        #endregion

        #region Winforms Plumbing
        protected override int ResizeClientArea(Point clientLocation, Size clientSize)
        {
            SizeF sf;
            using (Graphics g = this.CreateGraphics())
            {
                // The width is fixed to the client width and the height left unlimited, so long
                // text wraps onto more lines and the measured height grows.
                sf = g.MeasureString(labelPrompt.Text, labelPrompt.Font, new Size(clientSize.Width, int.MaxValue));
            }
            // Adds 10 px below the text; a measured height of 34.6 truncates to 34 and becomes 44.
            int knPromptHeight = (int)sf.Height + 10;
            labelPrompt.Size = new Size(clientSize.Width, knPromptHeight);
            // Only the vertical position follows the client area; X keeps the designer value.
            labelPrompt.Location = new Point(labelPrompt.Location.X, clientLocation.Y);
            return knPromptHeight;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PromptDialog));

            this.labelPrompt = new System.Windows.Forms.Label();
            this.SuspendLayout();

            // 
            // labelPrompt
            // 
            this.labelPrompt.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.labelPrompt, "labelPrompt");
            this.labelPrompt.Name = "labelPrompt";
            // 
            // this
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.labelPrompt);
            this.Name = "PromptDialog";
            this.Controls.SetChildIndex(this.labelPrompt, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
            
        }
        #endregion
        #endregion
    }
}
