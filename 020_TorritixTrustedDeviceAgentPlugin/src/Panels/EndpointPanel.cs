/**
* Implements an Endpoint Data console view panel.
*/

using DaldeLix.Common.Annotations;
using DaldeLix.UXLib;
using DaldeLix.UXLib.Controls;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.IPC.Service.Client;
using Torritix.TrustedDevice.LocalConsole.Common.Panels;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using ServiceReference = Torritix.TrustedDevice.IPC.Service.Client.ServiceReference;

namespace Torritix.TrustedDevice.Agent.Plugin.EndpointData.Panels
{
    /// <summary>
    /// The Endpoint Data Panel class definition.
    /// </summary>
    [Plugin("{4B85556D-23AE-4F93-BA48-9EB59182040A}", "EndpointPanel", Version = "1.0")]
    public class EndpointPanel : Torritix.TrustedDevice.LocalConsole.Common.Panels.PanelBase
    {
        /// <summary>
        /// Plugin identifier in the braced form used by the Plugin attribute on this class.
        /// </summary>
        private const string PluginId = "{4B85556D-23AE-4F93-BA48-9EB59182040A}";
        /// <summary>
        /// Passed to the viewer as the row count per retrieval, so each request asks for a single
        /// row.
        /// </summary>
        private const int TelemetryDataPageSize = 1;

        /// <summary>
        /// The task factory for this plugin.
        /// </summary>
        private ITaskFactory _taskFactory;

        /// <summary>
        /// The task object which handles the telemetry data queries in the background.
        /// </summary>
        private ICancellableTaskWrapper _getTelemetryTask;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Controls are created and laid out in InitializeComponent; Initialize and the handlers
        /// below expect them to be non-null.
        /// </summary>
        private UXButton _buttonPrimary;
        private Label _labelStatus;
        private Panel _panelButtons;
        private TelemetryDataViewer _telemetryDataViewer;

        #region Constructor/Destructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public EndpointPanel()
            : base()
        {
            // InitializeComponent must run first because Initialize hands the viewer the status
            // label and button it creates; reversing the calls would pass nulls.
            InitializeComponent();
            Initialize();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="console">Instance of the plugin's console</param>
        public EndpointPanel(IConsole console)
            : base(console)
        {
            InitializeComponent();
            Initialize();
        }

        /// <summary>
        /// Sets the panel's header and prompt text, builds a task factory whose unhandled-exception
        /// message names PagePluginId, and configures the viewer with the console, that factory,
        /// the status label and the Refresh button.
        /// </summary>
        private void Initialize()
        {
            HeaderText = Resources.strPanelEndpointHeader;
            PromptText = Resources.strPanelEndpointPrompt;

            _taskFactory = new TaskFactory(LogHelper, "Unhandled exception in " + PagePluginId);
            // The viewer receives the same label and button the panel enables and disables itself,
            // so both sides act on one pair of controls.
            _telemetryDataViewer.Initialize(Console, _taskFactory, _labelStatus, _buttonPrimary);

            // Configure the telemetry data retrieval parameters
            _telemetryDataViewer.DataRetrievalParameters.DataSource = ServiceReference.TelemetryDataSource.RegistryAudit;
            // Together with the source and content type, this fixes what each viewer query asks
            // for.
            _telemetryDataViewer.DataRetrievalParameters.ReturnNumberOfRows = TelemetryDataPageSize;
            _telemetryDataViewer.DataRetrievalParameters.ContentType = ServiceReference.TelemetryContentType.Json;
        }

        /// <summary>
        /// Runs each time the panel is shown: hides the Apply and Defaults buttons when a page
        /// plugin is attached, clears the status text, disables Refresh and starts the first
        /// retrieval.
        /// </summary>
        public override void OnActivate()
        {
            // Without a page plugin the button hiding is skipped, but the status reset and
            // retrieval still run.
            if (PagePlugin != null)
            {
                PagePlugin.HideApplyButton(this);
                PagePlugin.HideDefaultsButton(this);
            }

            // The status format is filled with an empty string, giving a blank status before any
            // data arrives.
            _labelStatus.Text = String.Format(CultureInfo.InvariantCulture, Resources.strStatus, string.Empty);
            _buttonPrimary.Enabled = false;

            // Initiate the first page retrieval
            _telemetryDataViewer.GetTelemetryData();
        }

        public override void OnDeactivate()
        {
        }

        /// <summary>
        /// Retrieves the console navigation position for this plugin.
        /// </summary>
        protected override int PluginNavPosition { get { return 100; } }

        /// <summary>
        /// Retrieves the console navigation text for this plugin.
        /// </summary>
        protected override string PluginNavText { get { return "Endpoint"; } }

        /// <summary>
        /// Handler for the Refresh button, wired in InitializeComponent; the viewer is reset before
        /// the new request so the query starts afresh.
        /// </summary>
        private void OnButton1Click(object sender, EventArgs e)
        {
            _buttonPrimary.Enabled = false;
            _telemetryDataViewer.Reset();

            // Initiate the page retrieval
            _telemetryDataViewer.GetTelemetryData();
        }

        /// <summary>
        /// Release any resources being used.
        /// </summary>
        /// <param name="disposing">Flag for managed or unmanaged resources</param>
        protected override void Dispose(bool disposing)
        {
            // Managed members are released only on an explicit dispose, not from a finalizer path.
            if (disposing)
            {
                components?.Dispose();
                // Nulling after disposal means a repeated Dispose call skips these members.
                components = null;
                _getTelemetryTask?.Dispose();
                _getTelemetryTask = null;
            }
            // The base panel is disposed in both cases.
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this._buttonPrimary = new UXButton();
            this._labelStatus = new Label();
            this._panelButtons = new Panel();
            this._telemetryDataViewer = new TelemetryDataViewer();
            this.panelControls.SuspendLayout();
            this._panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControls
            // 
            this.panelControls.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.panelControls.Controls.Add(this._telemetryDataViewer);
            this.panelControls.Controls.Add(this._panelButtons);
            this.panelControls.Controls.Add(this._labelStatus);
            this.panelControls.Margin = new Padding(5);
            this.panelControls.Size = new Size(505, 301);
            // 
            // _buttonPrimary
            // 
            this._buttonPrimary.AutoSize = true;
            this._buttonPrimary.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this._buttonPrimary.IsPrimary = true;
            this._buttonPrimary.Location = new Point(3, 3);
            this._buttonPrimary.MinimumSize = new Size(92, 30);
            this._buttonPrimary.Name = "_buttonPrimary";
            this._buttonPrimary.Size = new Size(92, 30);
            this._buttonPrimary.TabIndex = 83;
            this._buttonPrimary.Text = "Refresh";
            this._buttonPrimary.Click += new EventHandler(this.OnButton1Click);
            // 
            // _labelStatus
            // 
            this._labelStatus.Dock = DockStyle.Top;
            this._labelStatus.Location = new Point(0, 0);
            this._labelStatus.Name = "_labelStatus";
            this._labelStatus.Size = new Size(505, 20);
            this._labelStatus.TabIndex = 84;
            this._labelStatus.Text = "label1";
            // 
            // _panelButtons
            // 
            this._panelButtons.AutoSize = true;
            this._panelButtons.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this._panelButtons.Controls.Add(this._buttonPrimary);
            this._panelButtons.Dock = DockStyle.Top;
            this._panelButtons.Location = new Point(0, 20);
            this._panelButtons.Name = "_panelButtons";
            this._panelButtons.Size = new Size(505, 36);
            this._panelButtons.TabIndex = 87;
            // 
            // _telemetryDataViewer
            // 
            this._telemetryDataViewer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this._telemetryDataViewer.AutoSize = true;
            this._telemetryDataViewer.BackColor = SystemColors.Control;
            this._telemetryDataViewer.Location = new Point(3, 60);
            this._telemetryDataViewer.Margin = new Padding(2);
            this._telemetryDataViewer.Name = "_telemetryDataViewer";
            this._telemetryDataViewer.Size = new Size(500, 232);
            this._telemetryDataViewer.TabIndex = 98;
            // 
            // EndpointPanel
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Margin = new Padding(5);
            this.Name = "EndpointPanel";
            this.Size = new Size(505, 353);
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
