/*
 * Shows the configured image capture storage folder, opens it in Explorer, and asks the IPC
 * service client to run an image capture whose reported image paths are listed in a grid. On
 * activation a background task checks the folder and enables the open-folder button only if it
 * exists. A capture click cancels the tracked task and starts a capture task. Its per-image
 * callback appends to _capturedImages, and the final result is bound to the grid and status label.
 * Every control update from a background task goes through Invoke when called off the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DaldeLix.Common.Annotations;
using DaldeLix.UXLib;
using DaldeLix.UXLib.Controls;
using DaldeLix.UXLib.Console;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.LocalConsole.Common.DataObjects;
using Torritix.TrustedDevice.LocalConsole.Common.Panels;

namespace Torritix.TrustedDevice.Agent.Plugin.ImageCapture.Panels
{
    [Plugin(PluginId, "ImageCapturePanel", Version = "1.0")]
    public partial class ImageCapturePanel : PanelBase
    {
        /// <summary>
        /// Identifier passed to the Plugin attribute on this class.
        /// </summary>
        private const string PluginId = "{15B0CF5E-F79D-439F-94E5-8D72BD062561}";

        /// <summary>
        /// Created in both constructors with a log message naming the page plugin id, and used for
        /// every background task the panel starts.
        /// </summary>
        private readonly ITaskFactory _taskFactory;
        /// <summary>
        /// Only one background task is tracked at a time: each StartTask result replaces it. It is
        /// cancelled on deactivation and before a capture, and disposed in Dispose.
        /// </summary>
        private ICancellableTaskWrapper _currentTask;
        /// <summary>
        /// Replaced with a new list on each capture click before the capture task starts, so
        /// ReportCapturedImage always has a list to append to and the grid is bound to a fresh
        /// reference.
        /// </summary>
        private List<CapturedImage> _capturedImages;

        /// <summary>
        /// Unlike the console constructor, this one sets no header or prompt text.
        /// </summary>
        public ImageCapturePanel()
        {
            this.InitializeComponent();
            this._taskFactory = new TaskFactory(this.LogHelper, $"Unhandled exception in {this.PagePluginId}");
        }

        public ImageCapturePanel(IConsole console) : base(console)
        {
            this.InitializeComponent();

            this.HeaderText = Resources.strPanelImageCaptureHeader;
            this.PromptText = Resources.strPanelImageCapturePrompt;

            this._taskFactory = new TaskFactory(this.LogHelper, $"Unhandled exception in {this.PagePluginId}");
        }

        /// <summary>
        /// The status starts as the folder format with an empty path and the open-folder button
        /// disabled; PopulateFolderLocation later fills in the path and decides whether the button
        /// is enabled.
        /// </summary>
        public override void OnActivate()
        {
            if (this.PagePlugin != null)
            {
                this.PagePlugin.HideApplyButton(this);
                this.PagePlugin.HideDefaultsButton(this);
            }

            this._labelStatus.Text = string.Format(System.Globalization.CultureInfo.InvariantCulture,
                Resources.strFolder, string.Empty);
            this._buttonPrimary.Enabled = false;
            this._buttonCaptureImages.Enabled = true;
            this._currentTask = this._taskFactory.StartTask(this.PopulateFolderLocation);
        }

        public override void OnDeactivate()
        {
            this._currentTask.Cancel();
        }

        protected override string PluginNavText => Resources.strPanelImageCaptureLeftNavHeader;
        protected override int PluginNavPosition => 100;

        private void OnButton1Click(object sender, EventArgs e)
        {
            this._buttonPrimary.Enabled = false;
            // Process.Start returns without waiting for Explorer to exit, so the button is
            // disabled only for the duration of the launch call.
            Process.Start("explorer.exe", "//root," + AgentConfiguration.ImageCaptureStoragePath);
            this._buttonPrimary.Enabled = true;
        }

        /// <summary>
        /// Picks one of three outcomes: a blank path shows the not-set text and disables the
        /// button, a path to a missing directory shows the path followed by the doesn't-exist text
        /// and disables it, and an existing directory shows the path and enables it.
        /// </summary>
        private void PopulateFolderLocation(CancellationToken cancellationToken)
        {
            string text;
            bool enable;

            if (string.IsNullOrWhiteSpace(AgentConfiguration.ImageCaptureStoragePath))
            {
                text = string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    Resources.strFolder, Resources.strNotSet);
                enable = false;
            }
            else if (!Directory.Exists(AgentConfiguration.ImageCaptureStoragePath))
            {
                text = string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    Resources.strFolder, AgentConfiguration.ImageCaptureStoragePath) + " " +
                       Resources.strDoesntExist;
                enable = false;
            }
            else
            {
                text = string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    Resources.strFolder, AgentConfiguration.ImageCaptureStoragePath);
                enable = true;
            }

            // This method runs on the task factory's task, so updates are marshalled with Invoke,
            // which blocks until the UI thread has applied them.
            if (this._labelStatus.InvokeRequired)
            {
                this._labelStatus.Invoke(
                    new MethodInvoker(() => { this._labelStatus.Text = text; }));
            }
            else
            {
                this._labelStatus.Text = text;
            }

            if (this._buttonPrimary.InvokeRequired)
            {
                this._buttonPrimary.Invoke(
                    new MethodInvoker(() => { this._buttonPrimary.Enabled = enable; }));
            }
            else
            {
                this._buttonPrimary.Enabled = enable;
            }
        }

        /// <summary>
        /// The button stays disabled until DisplayResults re-enables it, so no second capture can
        /// start from this button while one is running.
        /// </summary>
        private void OnButtonCaptureImagesClick(object sender, EventArgs e)
        {
            this._buttonCaptureImages.Enabled = false;
            this._labelStatus.Text = string.Format(System.Globalization.CultureInfo.InvariantCulture,
                Resources.strStatus, Resources.strProcessing);
            this._capturedImages = new List<CapturedImage>();

            this._currentTask.Cancel();
            this._currentTask = this._taskFactory.StartTask(this.PerformImageCapture);
        }

        private void ReportCapturedImage(IPC.Service.Client.ServiceReference.CaptureImageResult result)
        {
            // Results without a file path are dropped, so only reported images that have a path
            // appear in the grid.
            if (string.IsNullOrWhiteSpace(result.CapturedImageFilePath))
            {
                return;
            }

            // The property names match the grid columns' DataPropertyName values IsNewCapture and
            // FilePath.
            CapturedImage e = new CapturedImage
            {
                FilePath = result.CapturedImageFilePath, IsNewCapture = result.CapturedImageIsNew
            };
            this._capturedImages.Add(e);
        }

        private void PerformImageCapture(CancellationToken cancellationToken)
        {
            // ReportCapturedImage is handed to the client as the per-image callback, and the
            // call's own return value becomes the overall status.
            IPC.Service.Client.ServiceReference.CaptureImageResult result =
                this.ipcServiceClientCommon.PerformImageCapture(this.ReportCapturedImage);

            this.DisplayResults(result);
        }

        /// <summary>
        /// Binds the collected list, writes the status text and re-enables the capture button,
        /// checking InvokeRequired separately for each control.
        /// </summary>
        private void DisplayResults(IPC.Service.Client.ServiceReference.CaptureImageResult result)
        {
            string status = string.Format(System.Globalization.CultureInfo.InvariantCulture,
                Resources.strStatus, GetDescriptiveMeaning(result.ReturnCode));

            if (this._dataGridViewIcImagesCaptured.InvokeRequired)
            {
                this._dataGridViewIcImagesCaptured.Invoke(
                    new MethodInvoker(() =>
                    {
                        this._dataGridViewIcImagesCaptured.DataSource = this._capturedImages;
                    }));
            }
            else
            {
                this._dataGridViewIcImagesCaptured.DataSource = this._capturedImages;
            }

            if (this._labelStatus.InvokeRequired)
            {
                this._labelStatus.Invoke(
                    new MethodInvoker(() => { this._labelStatus.Text = status; }));
            }
            else
            {
                this._labelStatus.Text = status;
            }

            if (this._buttonCaptureImages.InvokeRequired)
            {
                this._buttonCaptureImages.Invoke(
                    new MethodInvoker(() => { this._buttonCaptureImages.Enabled = true; }));
            }
            else
            {
                this._buttonCaptureImages.Enabled = true;
            }
        }

        /// <summary>
        /// Maps each known return code to a fixed English string. For example, ImageCaptureFailed
        /// yields "Unknown Error", which differs from the "UNKNOWN" returned for any code not
        /// listed.
        /// </summary>
        private static string GetDescriptiveMeaning(IPC.Service.Client.ServiceReference.ImageCaptureReturns code)
        {
            switch (code)
            {
                case IPC.Service.Client.ServiceReference.ImageCaptureReturns.ImageUnavailable:
                    return "Image Not Available";
                case IPC.Service.Client.ServiceReference.ImageCaptureReturns.ImageWriteError:
                    return "Image Write Error";
                case IPC.Service.Client.ServiceReference.ImageCaptureReturns.ImageReadError:
                    return "Image Read Error";
                case IPC.Service.Client.ServiceReference.ImageCaptureReturns.ImageCaptureSucceeded:
                    return "Success";
                case IPC.Service.Client.ServiceReference.ImageCaptureReturns.ImageCaptureFailed:
                    return "Unknown Error";
                case IPC.Service.Client.ServiceReference.ImageCaptureReturns.ImageCapturePluginUnavailable:
                    return "Plugin Unavailable";
                case IPC.Service.Client.ServiceReference.ImageCaptureReturns.ImageCaptureInvalidParameter:
                    return "Invalid Parameters";
                default:
                    return "UNKNOWN";
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.components?.Dispose();
                this.components = null;
                // The task is nulled after disposal so a repeated Dispose call skips it through
                // the null-conditional operator.
                this._currentTask?.Dispose();
                this._currentTask = null;
            }

            base.Dispose(disposing);
        }
    }
}
