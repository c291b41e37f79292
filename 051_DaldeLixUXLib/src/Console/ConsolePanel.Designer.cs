namespace DaldeLix.UXLib.Console
{
    public partial class ConsolePanel
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label labelPrompt;
        private System.Windows.Forms.Label labelHeader;
        protected System.Windows.Forms.Panel panelControls;
        protected DaldeLix.UXLib.Controls.UXToolTip toolTip1;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConsolePanel));
            this.panelControls = new System.Windows.Forms.Panel();
            this.labelPrompt = new System.Windows.Forms.Label();
            this.labelHeader = new System.Windows.Forms.Label();
            this.toolTip1 = new DaldeLix.UXLib.Controls.UXToolTip();
            this.SuspendLayout();
            //
            // panelControls
            //
            this.panelControls.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.panelControls, "panelControls");
            this.panelControls.Name = "panelControls";
            //
            // labelPrompt
            //
            resources.ApplyResources(this.labelPrompt, "labelPrompt");
            this.labelPrompt.ForeColor = System.Drawing.Color.FromArgb(124, 124, 124);
            this.labelPrompt.Name = "labelPrompt";
            this.labelPrompt.UseCompatibleTextRendering = true;
            //
            // labelHeader
            //
            resources.ApplyResources(this.labelHeader, "labelHeader");
            this.labelHeader.ForeColor = System.Drawing.Color.FromArgb(124, 124, 124);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.UseCompatibleTextRendering = true;
            //
            // ConsolePanel
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panelControls);
            this.Controls.Add(this.labelPrompt);
            this.Controls.Add(this.labelHeader);
            resources.ApplyResources(this, "$this");
            this.Name = "ConsolePanel";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
