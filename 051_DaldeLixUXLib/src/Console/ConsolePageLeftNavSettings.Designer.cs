namespace DaldeLix.UXLib.Console
{
    public partial class ConsolePageLeftNavSettings
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DaldeLix.UXLib.Controls.UXButton buttonDefaults;
        protected DaldeLix.UXLib.Controls.UXButton buttonApply;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConsolePageLeftNavSettings));
            this.buttonApply = new DaldeLix.UXLib.Controls.UXButton();
            this.buttonDefaults = new DaldeLix.UXLib.Controls.UXButton();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            //
            // panelRight
            //
            resources.ApplyResources(this.panelRight, "panelRight");
            this.panelRight.MinimumSize = new System.Drawing.Size(300, 0);
            //
            // panelBottom
            //
            this.panelBottom.Controls.Add(this.buttonApply);
            this.panelBottom.Controls.Add(this.buttonDefaults);
            resources.ApplyResources(this.panelBottom, "panelBottom");
            //
            // buttonApply
            //
            resources.ApplyResources(this.buttonApply, "buttonApply");
            this.buttonApply.IsPrimary = true;
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Click += new System.EventHandler(this.OnApplyClick);
            //
            // buttonDefaults
            //
            resources.ApplyResources(this.buttonDefaults, "buttonDefaults");
            this.buttonDefaults.Name = "buttonDefaults";
            this.buttonDefaults.Click += new System.EventHandler(this.OnDefaultsClick);
            //
            // ConsolePageLeftNavSettings
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = "ConsolePageLeftNavSettings";
            resources.ApplyResources(this, "$this");
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
