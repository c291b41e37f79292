/*
 * Base form that puts a UXMasthead strip at the top and forwards the title, help, maximize and
 * minimize settings to it. The masthead's close button goes to the virtual OnCloseButtonClick,
 * which calls CloseDialog unless a subclass overrides it. OnPaint fills the area behind the
 * masthead with the masthead's back colour.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DaldeLix.UXLib.Controls;
using System.Drawing;

namespace DaldeLix.UXLib.Dialogs.WinForms
{
    public class MastheadForm : BaseForm
    {
        private IContainer components;
        private UXMasthead ctlMasthead;

        /// <summary>
        /// ShowBorders is set before InitializeComponent; the grip image, padding and scheme are
        /// set after the masthead exists.
        /// </summary>
        public MastheadForm()
        {
            ShowBorders = true;
            InitializeComponent();
            ShowGripImage = true;

            Padding = new Padding(5);

            // The default (zero) version value maps to Clarity3. Every other version maps to Clarity4.
            ctlMasthead.Scheme = UXClarity.Instance.Version == default(UXClarity.ClarityVersion)
                ? UXMasthead.ColorScheme.Clarity3
                : UXMasthead.ColorScheme.Clarity4;

            ctlMasthead.CloseButtonClick += delegate { OnCloseButtonClick(); };
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UXMasthead CtlMasthead
        {
            get { return ctlMasthead; }
        }

        [DefaultValue(false)]
        public bool HelpBox
        {
            // These three properties read and write the masthead's own settings rather than
            // storing anything on the form.
            get { return ctlMasthead.HelpBox; }
            set { ctlMasthead.HelpBox = value; }
        }

        [DefaultValue(false)]
        public bool MaximizeBox
        {
            get { return ctlMasthead.MaximizeBox; }
            set { ctlMasthead.MaximizeBox = value; }
        }

        [DefaultValue(false)]
        public bool MinimizeBox
        {
            get { return ctlMasthead.MinimizeBox; }
            set { ctlMasthead.MinimizeBox = value; }
        }

        [Localizable(true)]
        public override string Text
        {
            get { return base.Text; }
            // Keeps the form title and the masthead header in step, so setting Text is how the
            // visible header changes.
            set { base.Text = value; ctlMasthead.HeaderText = value; }
        }

        protected virtual void OnCloseButtonClick()
        {
            // Subclasses can override to intercept the masthead close button before or instead of
            // closing.
            CloseDialog();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (SolidBrush bgBrush = new SolidBrush(ctlMasthead.BackColor))
            {
                // Leaves a one-pixel edge on the top, left and right. Example: a 400-wide form
                // with the masthead ending at y=40 fills from (1,1) with width 398 and height 39.
                e.Graphics.FillRectangle(bgBrush, new Rectangle(1, 1, Width - 2, ctlMasthead.Bounds.Bottom - 1));
            }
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
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MastheadForm));
            this.ctlMasthead = new DaldeLix.UXLib.Controls.UXMasthead();
            this.SuspendLayout();
            // 
            // ctlMasthead
            // 
            this.ctlMasthead.AppIcon = ((System.Drawing.Image)(resources.GetObject("ctlMasthead.AppIcon")));
            resources.ApplyResources(this.ctlMasthead, "ctlMasthead");
            this.ctlMasthead.HelpBox = false;
            this.ctlMasthead.Name = "ctlMasthead";
            // 
            // this
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.ctlMasthead);
            this.Name = "MastheadForm";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
