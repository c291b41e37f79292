/*
 * A WinForms user control that fetches one page of telemetry over IPC and shows it either as a
 * read-only grid or, when exactly one row comes back, as a read-only text box laid over the grid.
 * The constructor builds the controls and default paging parameters. Initialize(console, ...) must
 * then supply the IPC client, status label and button before GetTelemetryData is called.
 * GetTelemetryData hides the error label, shows a processing status and loads the page. Any
 * failure during the load is caught and shown in the error label, and the refresh button is
 * re-enabled in every case.
 */
using DaldeLix.UXLib;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.IPC.Service.Client.ServiceReference;
using Torritix.TrustedDevice.LocalConsole.Common.DataObjects;
using Torritix.TrustedDevice.LocalConsole.Common.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using IConsole = DaldeLix.UXLib.IConsole;

namespace Torritix.TrustedDevice.LocalConsole.Common.Panels
{
    public class TelemetryDataViewer : UserControl
    {
        /// <summary>
        /// Page size used as ReturnNumberOfRows, so each load asks for at most 10 rows.
        /// </summary>
        private const int TelemetryDataPageSize = 10;
        private ITaskFactory _taskFactory;
        private ICancellableTaskWrapper _taskWrapper;
        private Label _labelStatus;
        private Button _buttonPrimary;
        private System.ComponentModel.IContainer components;
        public Label _errorLabel;
        public TextBox _textBoxTelemetry;
        public DataGridView _dataGridViewTelemetry;
        public DataGridViewTextBoxColumn Telemetry_Data;
        /// <summary>
        /// When false, status text is never written to the host's label.
        /// </summary>
        public bool UpdateStatusLabel { get; set; } = true;

        /// <summary>
        /// Paging state sent on every load. Only StartIndex is changed here, by Reset.
        /// </summary>
        public TelemetryDataParameters DataRetrievalParameters { get; internal set; }

        protected IIpcServiceClientCommon ipcServiceClientCommon { get; set; }

        public TelemetryDataViewer()
        {
            InitializeComponent();
            Initialize();
        }

        private void Initialize()
        {
            DataRetrievalParameters = new TelemetryDataParameters
            {
                DataSource = TelemetryDataSource.Log,
                StartIndex = 0,
                ReturnNumberOfRows = TelemetryDataPageSize
            };
        }

        /// <summary>
        /// Sets the IPC client, task factory, status label and refresh button used by the viewer.
        /// </summary>
        public void Initialize(IConsole console, ITaskFactory taskFactory, Label message, Button refreshButton)
        {
            // The client is only ever set here, from the shared Instance. Before this call it is
            // null, and a load then ends in the catch path with the generic error message.
            ipcServiceClientCommon = IpcServiceClientCommon.Instance;
            _taskFactory = taskFactory;
            _labelStatus = message;
            _buttonPrimary = refreshButton;
        }

        public void Reset()
        {
            // Rewinds to the first page. The source and the page size keep their current values.
            DataRetrievalParameters.StartIndex = 0;
        }

        public void GetTelemetryData()
        {
            // reset the error label to hidden
            ToggleDataErrorMessage(string.Empty, false, false);

            UpdateMessage(string.Format(System.Globalization.CultureInfo.InvariantCulture, Resources.strStatus, Resources.strProcessing));

            // Load new page
            LoadTelemetryDataAsync();
        }

        /// <summary>
        /// Calls the IPC service on the caller's thread.
        /// </summary>
        private void LoadTelemetryDataAsync()
        {
            try
            {
                TelemetryDataResult result = ipcServiceClientCommon.GetTelemetryData(DataRetrievalParameters);
                DisplayResults(result);
            }
            catch (Exception)
            {
                // Every exception, from the service call or from displaying the result, shows the
                // same generic resource message.
                ToggleDataErrorMessage(Properties.Resources.strTelemetryDataLoadGenericErrorMessage, isError: true, show: true);
            }

            UpdateButton(true);
        }

        /// <summary>
        /// The enumerable is materialized with ToArray before the using block disposes it. The
        /// status line shows the result's ReturnCode.
        /// </summary>
        private void DisplayResults(TelemetryDataResult result)
        {
            using TelemetryDataEnumerable telemetryDataEnumerable = new TelemetryDataEnumerable(result.Data);
            UpdateUIControl(telemetryDataEnumerable.ToArray());

            string status = string.Format(System.Globalization.CultureInfo.InvariantCulture, Resources.strStatus, result.ReturnCode.ToString());
            UpdateMessage(status);
            UpdateButton(true);
        }

        /// <summary>
        /// Exactly one row goes to the text box. Zero rows, many rows or null go to the grid. For
        /// example, a 10-row page is shown in the grid.
        /// </summary>
        private void UpdateUIControl(TelemetryData[] sources)
        {
            if (sources != null && sources.Length == 1)
            {
                UpdateTextData(sources);
            }
            else
            {
                UpdateGridData(sources);
            }
        }

        private void UpdateGridData(TelemetryData[] sources)
        {
            // Sizes follow the control's current size. For the designer size of 150 by 162 the
            // grid becomes 145 by 62.
            _dataGridViewTelemetry.Width = Width - 5;
            _dataGridViewTelemetry.Height = Height - 100;

            _dataGridViewTelemetry.AutoGenerateColumns = false;
            _dataGridViewTelemetry.AllowUserToAddRows = false;
            _dataGridViewTelemetry.AllowUserToDeleteRows = false;
            _dataGridViewTelemetry.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;

            // Cancelling every begin-edit keeps the cells from entering edit mode even if ReadOnly
            // is changed.
            _dataGridViewTelemetry.CellBeginEdit += (sourceList, e) =>
            {
                e.Cancel = true;
            };

            // With AutoGenerateColumns off, only the designer's Telemetry_Data column shows, and
            // it is bound to the Value property.
            _dataGridViewTelemetry.DataSource = new BindingSource(sources, null);

            _dataGridViewTelemetry.Visible = true;
            _textBoxTelemetry.Visible = false;
        }

        private void UpdateTextData(TelemetryData[] sources)
        {
            if (sources == null || !sources.Any())
            {
                _textBoxTelemetry.Text = "";
                _textBoxTelemetry.Visible = false;
                return;
            }

            // Only the first row's Value is shown, and a null row becomes empty text.
            UpdateTextData(sources.FirstOrDefault()?.Value);
        }

        public void UpdateTextData(string jsonData)
        {
            // Puts the text box at the grid's position with the same sizing rule, then swaps
            // visibility, so only one of the two views shows at a time.
            _textBoxTelemetry.Top = _dataGridViewTelemetry.Top;
            _textBoxTelemetry.Left = _dataGridViewTelemetry.Left;
            _textBoxTelemetry.Width = Width - 5;
            _textBoxTelemetry.Height = Height - 100;
            _textBoxTelemetry.ReadOnly = true;
            _textBoxTelemetry.WordWrap = true;
            _textBoxTelemetry.Multiline = true;
            _textBoxTelemetry.AcceptsReturn = true;
            _textBoxTelemetry.Text = jsonData ?? string.Empty;
            _textBoxTelemetry.Visible = true;
            _dataGridViewTelemetry.Visible = false;
        }

        /// <summary>
        /// Null-tolerant, because the label comes from Initialize(console, ...) and may not be set
        /// yet.
        /// </summary>
        private void UpdateMessage(string message = "")
        {
            if (_labelStatus != null && UpdateStatusLabel)
            {
                _labelStatus.Text = message;
            }
        }

        private void UpdateButton(bool enabled)
        {
            if (_buttonPrimary != null)
            {
                _buttonPrimary.Enabled = enabled;
            }
        }

        /// <summary>
        /// The label takes the grid's background colour and is drawn red for errors, black
        /// otherwise. Invoke moves the update onto the label's UI thread when called from another
        /// thread.
        /// </summary>
        private void ToggleDataErrorMessage(string message, bool isError = false, bool show = false)
        {
            Action updateMessage = delegate
            {
                _errorLabel.BackColor = _dataGridViewTelemetry.BackgroundColor;
                _errorLabel.ForeColor = isError ? Color.Red : Color.Black;
                _errorLabel.Width = _dataGridViewTelemetry.Width - 5;
                _errorLabel.Text = message;
                _errorLabel.Visible = show;
            };

            if (_errorLabel.InvokeRequired)
            {
                _errorLabel.Invoke(new MethodInvoker(delegate
                {
                    updateMessage();
                }));
            }
            else
            {
                updateMessage();
            }
        }

        /// <summary>
        /// Disposes of managed and unmanaged resources owned by this instance.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                components = null;

                // The task wrapper is released here along with the designer components.
                _taskWrapper?.Dispose();
                _taskWrapper = null;
            }

            // Base must be called after disposing of unmanaged resources.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The text box and grid both fill the control, and the error label starts
        /// hidden. The grid's one column binds to Value and wraps long text.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            _errorLabel = new Label();
            _textBoxTelemetry = new TextBox();
            _dataGridViewTelemetry = new DataGridView();
            Telemetry_Data = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)_dataGridViewTelemetry).BeginInit();
            SuspendLayout();
            // 
            // _errorLabel
            // 
            _errorLabel.BackColor = Color.Transparent;
            _errorLabel.FlatStyle = FlatStyle.Flat;
            _errorLabel.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _errorLabel.ForeColor = Color.Red;
            _errorLabel.Location = new Point(4, 74);
            _errorLabel.Margin = new Padding(2, 0, 2, 0);
            _errorLabel.MinimumSize = new Size(0, 20);
            _errorLabel.Name = "_errorLabel";
            _errorLabel.Size = new Size(38, 20);
            _errorLabel.TabIndex = 95;
            _errorLabel.Text = "label1";
            _errorLabel.TextAlign = ContentAlignment.MiddleCenter;
            _errorLabel.Visible = false;
            // 
            // _textBoxTelemetry
            // 
            _textBoxTelemetry.Dock = DockStyle.Fill;
            _textBoxTelemetry.Location = new Point(0, 0);
            _textBoxTelemetry.Margin = new Padding(2, 2, 2, 2);
            _textBoxTelemetry.Multiline = true;
            _textBoxTelemetry.ScrollBars = ScrollBars.Vertical;
            _textBoxTelemetry.Size = new Size(150, 162);
            _textBoxTelemetry.TabIndex = 94;
            _textBoxTelemetry.Visible = false;
            // 
            // _dataGridViewTelemetry
            // 
            _dataGridViewTelemetry.AllowUserToAddRows = false;
            _dataGridViewTelemetry.AllowUserToDeleteRows = false;
            _dataGridViewTelemetry.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            _dataGridViewTelemetry.Columns.AddRange(new DataGridViewColumn[] { Telemetry_Data });
            _dataGridViewTelemetry.Dock = DockStyle.Fill;
            _dataGridViewTelemetry.Location = new Point(0, 0);
            _dataGridViewTelemetry.Margin = new Padding(2, 2, 2, 2);
            _dataGridViewTelemetry.Name = "_dataGridViewTelemetry";
            _dataGridViewTelemetry.ReadOnly = true;
            _dataGridViewTelemetry.RowHeadersVisible = false;
            _dataGridViewTelemetry.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            _dataGridViewTelemetry.Size = new Size(150, 162);
            _dataGridViewTelemetry.TabIndex = 93;
            // 
            // Telemetry_Data
            // 
            Telemetry_Data.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Telemetry_Data.DataPropertyName = "Value";
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            Telemetry_Data.DefaultCellStyle = dataGridViewCellStyle1;
            Telemetry_Data.HeaderText = "Data";
            Telemetry_Data.Name = "Telemetry_Data";
            Telemetry_Data.ReadOnly = true;
            Telemetry_Data.ToolTipText = "Telemetry data";
            // 
            // TelemetryDataViewer
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Transparent;
            Controls.Add(_errorLabel);
            Controls.Add(_textBoxTelemetry);
            Controls.Add(_dataGridViewTelemetry);
            Margin = new Padding(2, 2, 2, 2);
            Name = "TelemetryDataViewer";
            Size = new Size(150, 162);
            ((System.ComponentModel.ISupportInitialize)_dataGridViewTelemetry).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Renames the text box, leaving its content and visibility unchanged.
        /// </summary>
        public void setTextBoxName(string name)
        {
            _textBoxTelemetry.Name = name;
        }
    }
}
