using DaldeLix.Common;
using DaldeLix.UXLib;
using DaldeLix.UXLib.Console;
using DaldeLix.UXLib.Controls;
using Torritix.TrustedDevice.IPC.Service.Client.ServiceReference;
using Torritix.TrustedDevice.LocalConsole.Common.Properties;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace Torritix.TrustedDevice.LocalConsole.Common.Panels
{
    partial class PerformActionPanel
    {
        #region Variables Declaration

        public UXButton _buttonPrimary;
        public Panel _panelButtons;
        public Label _labelStatus;
        public TelemetryDataViewer _telemetryDataViewer;

        #endregion 

        #region InitializeComponent

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._buttonPrimary = new DaldeLix.UXLib.Controls.UXButton();
            this._panelButtons = new System.Windows.Forms.Panel();
            this._labelStatus = new System.Windows.Forms.Label();
            this._telemetryDataViewer = new TelemetryDataViewer();
            this.panelControls.SuspendLayout();
            this._panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControls
            // 
            this.panelControls.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelControls.Controls.Add(this._telemetryDataViewer);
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
            this._buttonPrimary.Text = "Refresh";
            this._buttonPrimary.Click += new System.EventHandler(this.OnButton1Click);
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
            // _labelStatus
            // 
            this._labelStatus.Dock = System.Windows.Forms.DockStyle.Top;
            this._labelStatus.Location = new System.Drawing.Point(0, 0);
            this._labelStatus.Name = "_labelStatus";
            this._labelStatus.Size = new System.Drawing.Size(505, 20);
            this._labelStatus.TabIndex = 84;
            this._labelStatus.Text = "Status:";
            // 
            // _telemetryDataViewer
            // 
            this._telemetryDataViewer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._telemetryDataViewer.AutoSize = true;
            this._telemetryDataViewer.BackColor = System.Drawing.SystemColors.Control;
            this._telemetryDataViewer.Location = new System.Drawing.Point(3, 60);
            this._telemetryDataViewer.Margin = new System.Windows.Forms.Padding(2);
            this._telemetryDataViewer.Name = "_telemetryDataViewer";
            this._telemetryDataViewer.Size = new System.Drawing.Size(502, 232);
            this._telemetryDataViewer.TabIndex = 98;
            this._telemetryDataViewer.UpdateStatusLabel = true;
            // 
            // PerformActionPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "PerformActionPanel";
            this.Size = new System.Drawing.Size(505, 353);
            this.panelControls.ResumeLayout(false);
            this.panelControls.PerformLayout();
            this._panelButtons.ResumeLayout(false);
            this._panelButtons.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
