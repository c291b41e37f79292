namespace Torritix.TrustedDevice.Agent.Plugin.ImageCapture.Panels {
    partial class ImageCapturePanel {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The button primary
        /// </summary>
        private DaldeLix.UXLib.Controls.UXButton _buttonPrimary;
        /// <summary>
        /// The label status
        /// </summary>
        private System.Windows.Forms.Label _labelStatus;
        /// <summary>
        /// The panel buttons
        /// </summary>
        private System.Windows.Forms.Panel _panelButtons;
        /// <summary>
        /// The data grid view ic images captured
        /// </summary>
        private System.Windows.Forms.DataGridView _dataGridViewIcImagesCaptured;
        /// <summary>
        /// The image capture new column
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn ImageCapture_IsNew;
        /// <summary>
        /// The image capture capture image path column
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn ImageCapture_ImagePath;
        /// <summary>
        /// The button capture images
        /// </summary>
        private DaldeLix.UXLib.Controls.UXButton _buttonCaptureImages;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._buttonPrimary = new DaldeLix.UXLib.Controls.UXButton();
            this._labelStatus = new System.Windows.Forms.Label();
            this._panelButtons = new System.Windows.Forms.Panel();
            this._buttonCaptureImages = new DaldeLix.UXLib.Controls.UXButton();
            this._dataGridViewIcImagesCaptured = new System.Windows.Forms.DataGridView();
            this.ImageCapture_IsNew = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ImageCapture_ImagePath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelControls.SuspendLayout();
            this._panelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._dataGridViewIcImagesCaptured)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControls
            // 
            this.panelControls.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelControls.Controls.Add(this._dataGridViewIcImagesCaptured);
            this.panelControls.Controls.Add(this._panelButtons);
            this.panelControls.Controls.Add(this._labelStatus);
            this.panelControls.Margin = new System.Windows.Forms.Padding(5);
            this.panelControls.Size = new System.Drawing.Size(505, 301);
            // 
            // _buttonPrimary
            // 
            this._buttonPrimary.AutoSize = true;
            this._buttonPrimary.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._buttonPrimary.IsPrimary = true;
            this._buttonPrimary.Location = new System.Drawing.Point(3, 3);
            this._buttonPrimary.MinimumSize = new System.Drawing.Size(92, 30);
            this._buttonPrimary.Name = "_buttonPrimary";
            this._buttonPrimary.Size = new System.Drawing.Size(92, 30);
            this._buttonPrimary.TabIndex = 83;
            this._buttonPrimary.Text = "Open Folder";
            this._buttonPrimary.Click += new System.EventHandler(this.OnButton1Click);
            // 
            // _labelStatus
            // 
            this._labelStatus.Dock = System.Windows.Forms.DockStyle.Top;
            this._labelStatus.Location = new System.Drawing.Point(0, 0);
            this._labelStatus.Name = "_labelStatus";
            this._labelStatus.Size = new System.Drawing.Size(505, 20);
            this._labelStatus.TabIndex = 84;
            this._labelStatus.Text = "label1";
            // 
            // _panelButtons
            // 
            this._panelButtons.AutoSize = true;
            this._panelButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._panelButtons.Controls.Add(this._buttonCaptureImages);
            this._panelButtons.Controls.Add(this._buttonPrimary);
            this._panelButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this._panelButtons.Location = new System.Drawing.Point(0, 20);
            this._panelButtons.Name = "_panelButtons";
            this._panelButtons.Size = new System.Drawing.Size(505, 36);
            this._panelButtons.TabIndex = 87;
            // 
            // _buttonCaptureImages
            // 
            this._buttonCaptureImages.AutoSize = true;
            this._buttonCaptureImages.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._buttonCaptureImages.IsPrimary = true;
            this._buttonCaptureImages.Location = new System.Drawing.Point(110, 3);
            this._buttonCaptureImages.MinimumSize = new System.Drawing.Size(92, 30);
            this._buttonCaptureImages.Name = "_buttonCaptureImages";
            this._buttonCaptureImages.Size = new System.Drawing.Size(97, 30);
            this._buttonCaptureImages.TabIndex = 84;
            this._buttonCaptureImages.Text = "Capture Image(s)";
            this._buttonCaptureImages.Click += new System.EventHandler(this.OnButtonCaptureImagesClick);
            // 
            // _dataGridViewIcImagesCaptured
            // 
            this._dataGridViewIcImagesCaptured.AllowUserToAddRows = false;
            this._dataGridViewIcImagesCaptured.AllowUserToDeleteRows = false;
            this._dataGridViewIcImagesCaptured.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._dataGridViewIcImagesCaptured.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ImageCapture_IsNew,
            this.ImageCapture_ImagePath});
            this._dataGridViewIcImagesCaptured.Location = new System.Drawing.Point(3, 59);
            this._dataGridViewIcImagesCaptured.Name = "_dataGridViewIcImagesCaptured";
            this._dataGridViewIcImagesCaptured.ReadOnly = true;
            this._dataGridViewIcImagesCaptured.RowHeadersVisible = false;
            this._dataGridViewIcImagesCaptured.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._dataGridViewIcImagesCaptured.Size = new System.Drawing.Size(499, 147);
            this._dataGridViewIcImagesCaptured.TabIndex = 89;
            // 
            // ImageCapture_IsNew
            // 
            this.ImageCapture_IsNew.DataPropertyName = "IsNewCapture";
            this.ImageCapture_IsNew.HeaderText = "Is New";
            this.ImageCapture_IsNew.Name = "ImageCapture_IsNew";
            this.ImageCapture_IsNew.ReadOnly = true;
            this.ImageCapture_IsNew.Width = 50;
            // 
            // ImageCapture_ImagePath
            // 
            this.ImageCapture_ImagePath.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ImageCapture_ImagePath.DataPropertyName = "FilePath";
            this.ImageCapture_ImagePath.HeaderText = "Captured Image Path";
            this.ImageCapture_ImagePath.Name = "ImageCapture_ImagePath";
            this.ImageCapture_ImagePath.ReadOnly = true;
            // 
            // ImageCapturePanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "ImageCapturePanel";
            this.Size = new System.Drawing.Size(505, 353);
            this.panelControls.ResumeLayout(false);
            this.panelControls.PerformLayout();
            this._panelButtons.ResumeLayout(false);
            this._panelButtons.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._dataGridViewIcImagesCaptured)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
