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
    /// <summary>
    /// Base class for Actions which have a status label
    /// </summary>
    public partial class PerformActionPanel : PanelBase, IConsolePanelPlugin
    {
        /// <summary>
        /// The container for panel components
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Gets or sets the Status Label.
        /// </summary>
        /// <value>Item will be set to null if disposed.</value>
        protected Label StatusLabel { get; set; }

        /// <summary>
        /// Gets or sets the execute button.
        /// </summary>
        /// <value>Item will be set to null if disposed.</value>
        protected UXButton RefreshButton { get; set; }

        /// <summary>
        /// Gets or sets the text data viewer.
        /// </summary>
        /// <value>Item will be set to null if disposed.</value>
        protected TelemetryDataViewer TelemetryDataViewer { get; set; }

        /// <summary>
        /// Gets or sets the guid of the perform action.
        /// </summary>
        /// <value>The action guid.</value>
        protected Guid PerformActionGuid { get; set; } = Guid.Empty;

        [ExcludeFromCodeCoverage]
        public PerformActionPanel()
        {
            this.ipcServiceClientCommon = IpcServiceClientCommon.Instance;
            this.InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the PerformActionPanel class.
        /// </summary>
        public PerformActionPanel(Guid performActionGuid, IConsole console) : base(console)
        {
            this.ipcServiceClientCommon = IpcServiceClientCommon.Instance;
            this.PerformActionGuid = performActionGuid;
            this.InitializeComponent();

            // The protected properties are assigned only in this constructor; the designer
            // constructor leaves them null, so the methods that use them must not run there.
            this.StatusLabel = this._labelStatus;
            this.RefreshButton = this._buttonPrimary;
            this.TelemetryDataViewer = this._telemetryDataViewer;

            // Must follow the property assignments, since GetLastStatus writes to StatusLabel and
            // RefreshButton.
            this.Initialize();
        }

        /// <summary>
        /// called when our panel is activated
        /// </summary>
        [ExcludeFromCodeCoverage]
        public override void OnActivate()
        {
            // PagePlugin may be null when the panel is hosted without a page.
            if (this.PagePlugin != null)
            {
                // we don't want the Apply button
                this.PagePlugin.HideApplyButton(this);

                // we don't want the Defaults button
                this.PagePlugin.HideDefaultsButton(this);
            }
        }

        /// <summary>
        /// called when our panel is deactivated
        /// </summary>
        public override void OnDeactivate()
        {
        }

        /// <summary>
        /// Initializes the panel.
        /// </summary>
        protected void Initialize()
        {
            // The handler is attached before the last status is read so a notification arriving in
            // between is not lost.
            this.ipcServiceClientCommon.StatusNotification += this.OnStatusNotification;
            this.GetLastStatus();
        }

        /// <summary>
        /// Gets the last known status.
        /// </summary>
        protected virtual void GetLastStatus()
        {
            IpcStatus ipcStatus = this.ipcServiceClientCommon.GetLastStatus(this.PerformActionGuid);
            this.DisplayResults(ipcStatus);
            // Shows the stored data even when empty or null, unlike the notification path which
            // skips empty data.
            this.TelemetryDataViewer?.UpdateTextData(ipcStatus?.JsonData);
        }

        /// <summary>
        /// Handles the execute button click.  Call the named pipe client to perform the action and update the status.
        /// </summary>
        /// <param name="sender">Object that sent the event</param>
        /// <param name="e">Event args for the event</param>
        protected virtual void OnButton1Click(object sender, EventArgs e)
        {
            // The button stays disabled until DisplayResults runs again, which in practice means
            // until a status notification for this action arrives; the viewer is cleared meanwhile
            // so stale data is not shown.
            IpcStatus ipcStatus = this.ipcServiceClientCommon.PerformPrimaryAction(this.PerformActionGuid);
            this.DisplayResults(ipcStatus);
            // This comes after DisplayResults, which re-enables the button, so the final state
            // after a click is disabled.
            this.RefreshButton.Enabled = false;
            this.TelemetryDataViewer?.UpdateTextData(string.Empty);
        }

        /// <summary>
        /// Displays the results of the action.
        /// </summary>
        /// <param name="message">The results message</param>
        protected virtual void DisplayResults(string message)
        {
            // Notifications may arrive off the UI thread, so label and button updates are
            // marshalled through Invoke when required.
            if (this.StatusLabel.InvokeRequired)
            {
                _ = this.StatusLabel.Invoke(new MethodInvoker(delegate { this.StatusLabel.Text = message; }));
            }
            else
            {
                this.StatusLabel.Text = message;
            }

            if (this.RefreshButton.InvokeRequired)
            {
                _ = this.RefreshButton.Invoke(new MethodInvoker(delegate { this.RefreshButton.Enabled = true; }));
            }
            else
            {
                this.RefreshButton.Enabled = true;
            }
        }

        /// <summary>
        /// Displays the results of the action.
        /// </summary>
        /// <param name="ipcStatus">The ipc status object.</param>
        protected virtual void DisplayResults(IpcStatus ipcStatus)
        {
            // A null status, for example when no last status exists, leaves the label and button
            // untouched.
            if (ipcStatus == null)
            {
                return;
            }

            // Produces "Error:  <message> at <time>" for errors and "Status:  <message> at <time>"
            // for every other type.
            string message = $"{((ipcStatus.MessageType == IpcStatusType.Error) ? $"Error:  {ipcStatus.Message} at {ipcStatus.DateTimeReported}" : $"Status:  {ipcStatus.Message} at {ipcStatus.DateTimeReported}")}";
            this.DisplayResults(message);
        }

        /// <summary>
        /// Handles the Status Notification from the IPC.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="ipcStatus">The received status information.</param>
        protected virtual void OnStatusNotification(object sender, IpcStatus ipcStatus)
        {
            // The sender carries the action Guid; notifications for other actions, or with a
            // non-Guid sender or null status, are ignored because the service event is shared by
            // every panel.
            if (!(sender is Guid guid) || guid != this.PerformActionGuid || ipcStatus == null)
            {
                return;
            }

            this.DisplayResults(ipcStatus);

            // Telemetry is replaced only on a completed status with data, so progress or error
            // notifications leave the last shown data in place.
            if (ipcStatus.MessageType == IpcStatusType.Completed && !string.IsNullOrEmpty(ipcStatus.JsonData))
            {
                this.TelemetryDataViewer?.UpdateTextData(ipcStatus.JsonData);
            }
        }

        /// <summary>
        /// Dispose method
        /// </summary>
        /// <param name="disposing">True if disposing</param>
        /// <remarks>Base class dispose used to clean up memory.</remarks>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unsubscribing is required because the shared client instance would otherwise
                // keep this panel alive and keep calling into disposed controls.
                this.ipcServiceClientCommon.StatusNotification -= this.OnStatusNotification;

                this.components?.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
