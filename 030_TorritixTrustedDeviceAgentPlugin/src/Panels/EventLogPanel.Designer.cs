namespace Torritix.TrustedDevice.Agent.Plugin.SecureEventLog.Panels
{
    partial class EventLogPanel
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this._eventFileList = new System.Windows.Forms.ListBox();
            this._eventList = new System.Windows.Forms.DataGridView();
            this.timestamp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.severity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.componentId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.messageId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.data = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelControls.SuspendLayout();
            this._panelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._eventList)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControls
            // 
            this.panelControls.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelControls.Controls.Add(this.splitContainer1);
            this.panelControls.Controls.Add(this._panelButtons);
            this.panelControls.Controls.Add(this._labelStatus);
            this.panelControls.Margin = new System.Windows.Forms.Padding(5);
            this.panelControls.Size = new System.Drawing.Size(505, 377);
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
            this._buttonPrimary.Text = "Refresh";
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
            this._panelButtons.Controls.Add(this._buttonPrimary);
            this._panelButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this._panelButtons.Location = new System.Drawing.Point(0, 20);
            this._panelButtons.Name = "_panelButtons";
            this._panelButtons.Size = new System.Drawing.Size(505, 36);
            this._panelButtons.TabIndex = 87;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 56);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this._eventFileList);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this._eventList);
            this.splitContainer1.Size = new System.Drawing.Size(505, 321);
            this.splitContainer1.SplitterDistance = 168;
            this.splitContainer1.TabIndex = 89;
            // 
            // _eventFileList
            // 
            this._eventFileList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._eventFileList.DisplayMember = "Value";
            this._eventFileList.FormattingEnabled = true;
            this._eventFileList.Location = new System.Drawing.Point(0, 0);
            this._eventFileList.Name = "_eventFileList";
            this._eventFileList.Size = new System.Drawing.Size(168, 316);
            this._eventFileList.TabIndex = 89;
            this._eventFileList.ValueMember = "Key";
            this._eventFileList.SelectedIndexChanged += new System.EventHandler(this.EventFileList_SelectedIndexChanged);
            // 
            // _eventList
            // 
            this._eventList.AllowUserToAddRows = false;
            this._eventList.AllowUserToDeleteRows = false;
            this._eventList.AllowUserToOrderColumns = true;
            this._eventList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._eventList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._eventList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.timestamp,
            this.severity,
            this.componentId,
            this.messageId,
            this.data});
            this._eventList.Location = new System.Drawing.Point(0, 0);
            this._eventList.Name = "_eventList";
            this._eventList.ReadOnly = true;
            this._eventList.RowHeadersVisible = false;
            this._eventList.Size = new System.Drawing.Size(333, 315);
            this._eventList.TabIndex = 0;
            // 
            // timestamp
            // 
            this.timestamp.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.timestamp.DataPropertyName = "Timestamp";
            this.timestamp.HeaderText = "Timestamp";
            this.timestamp.Name = "timestamp";
            this.timestamp.ReadOnly = true;
            this.timestamp.ToolTipText = "Date and time the event occured";
            this.timestamp.Width = 83;
            // 
            // severity
            // 
            this.severity.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.severity.DataPropertyName = "Severity";
            this.severity.HeaderText = "Sev";
            this.severity.Name = "severity";
            this.severity.ReadOnly = true;
            this.severity.ToolTipText = "Inidication of severity of the event";
            this.severity.Width = 51;
            // 
            // componentId
            // 
            this.componentId.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.componentId.DataPropertyName = "ComponentId";
            this.componentId.HeaderText = "Component";
            this.componentId.Name = "componentId";
            this.componentId.ReadOnly = true;
            this.componentId.ToolTipText = "source component in the event queue";
            this.componentId.Width = 86;
            // 
            // messageId
            // 
            this.messageId.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.messageId.DataPropertyName = "MessageId";
            this.messageId.HeaderText = "ID";
            this.messageId.Name = "messageId";
            this.messageId.ReadOnly = true;
            this.messageId.ToolTipText = "ID # indicating the type of event";
            this.messageId.Width = 43;
            // 
            // data
            // 
            this.data.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.data.DataPropertyName = "Data";
            this.data.HeaderText = "Event";
            this.data.Name = "data";
            this.data.ReadOnly = true;
            this.data.ToolTipText = "Event data";
            // 
            // EventLogPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "EventLogPanel";
            this.Size = new System.Drawing.Size(505, 429);
            this.panelControls.ResumeLayout(false);
            this.panelControls.PerformLayout();
            this._panelButtons.ResumeLayout(false);
            this._panelButtons.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._eventList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DaldeLix.UXLib.Controls.UXButton _buttonPrimary;
        private System.Windows.Forms.Label _labelStatus;
        private System.Windows.Forms.Panel _panelButtons;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ListBox _eventFileList;
        private System.Windows.Forms.DataGridView _eventList;
        private System.Windows.Forms.DataGridViewTextBoxColumn timestamp;
        private System.Windows.Forms.DataGridViewTextBoxColumn severity;
        private System.Windows.Forms.DataGridViewTextBoxColumn componentId;
        private System.Windows.Forms.DataGridViewTextBoxColumn messageId;
        private System.Windows.Forms.DataGridViewTextBoxColumn data;
    }
}
