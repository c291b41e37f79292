/*
 * Drives the image capture console panel against an IPC client defined in the test. The
 * constructor installs CapturingAgent with IpcServiceClientCommon.UseMock, and Dispose removes it
 * again. The test creates the panel's window, activates the panel and calls its private
 * capture-button handler through reflection. It then pumps messages until the button is enabled
 * again and the grid has a data source. Finally it checks the status text and the single captured
 * image. The panel's private controls are read through Field.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Torritix.TrustedDevice;
using Torritix.TrustedDevice.Agent.Plugin.ImageCapture.Panels;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.IPC.Service.Client.ServiceReference;
using Torritix.TrustedDevice.LocalConsole.Common;
using Torritix.TrustedDevice.LocalConsole.Common.DataObjects;
using Torritix.TrustedDevice.Sel.Interfaces;

namespace Security.Tests.Net48.TrustedDevice
{
    /// <summary>
    /// The console panel of the image capture (021) over the console's IPC client.
    /// </summary>
    [Collection("WinForms")]
    public sealed class ImageCapturePanelTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so the mock is installed before every test
        /// and cleared after it. The WinForms collection runs its tests one at a time, so no other
        /// test in it swaps the shared mock during a test.
        /// </summary>
        public ImageCapturePanelTests() => IpcServiceClientCommon.UseMock(new CapturingAgent());

        public void Dispose() => IpcServiceClientCommon.UseMock(null);

        [Fact]
        public void A_capture_the_agent_reports_as_successful_is_shown_with_its_image()
        {
            using (var panel = new ImageCapturePanel(null))
            {
                // Reading Handle creates the window handle; a control without one cannot be the
                // target of Invoke or BeginInvoke.
                Assert.NotEqual(IntPtr.Zero, panel.Handle);
                panel.OnActivate();
                // The handler is private, so reflection calls it with a null sender and
                // EventArgs.Empty, just as a click would pass its arguments.
                typeof(ImageCapturePanel).GetMethod("OnButtonCaptureImagesClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(panel, new object[] { null, EventArgs.Empty });

                var grid = Field<DataGridView>(panel, "_dataGridViewIcImagesCaptured");
                // The panel's controls are updated on this (their) thread.
                Assert.True(EventLog.PluginHost.WaitFor(() =>
                {
                    // DoEvents runs the messages waiting on this thread, so the updates the panel
                    // posts to its controls take effect; without it the condition would not become
                    // true. On timeout, the status label's text becomes the failure message.
                    Application.DoEvents();
                    return Field<Button>(panel, "_buttonCaptureImages").Enabled && grid.DataSource != null;
                }), Field<Label>(panel, "_labelStatus").Text);
                // The expected text is built from the same resource format string, so the check
                // does not depend on its wording.
                Assert.Equal(string.Format(Torritix.TrustedDevice.Resources.strStatus, "Success"), Field<Label>(panel, "_labelStatus").Text);
                // The grid's data source must be a list with exactly one image, whose path is the
                // one CapturingAgent reports.
                Assert.Equal("/images/bios-1.bin", Assert.Single((List<CapturedImage>)grid.DataSource).FilePath);
            }
        }

        /// <summary>
        /// If a field is renamed, GetField returns null and the call throws instead of returning a
        /// default value.
        /// </summary>
        private static T Field<T>(object panel, string name) => (T)typeof(ImageCapturePanel).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel);

        /// <summary>The agent's side of the console's IPC client: one image captured.</summary>
        private sealed class CapturingAgent : IIpcServiceClientCommon
        {
            public event EventHandler<IpcStatus> StatusNotification;

            public TimeSpan IpcRetryInterval { get; set; }

            public TimeSpan IpcRetryTimeout { get; set; }

            /// <summary>
            /// The same result is passed to the callback and then returned, so the panel can take
            /// it from either place.
            /// </summary>
            public CaptureImageResult PerformImageCapture(Action<CaptureImageResult> reportCapturedImage)
            {
                var result = new CaptureImageResult { ReturnCode = ImageCaptureReturns.Success, CapturedImageFilePath = "/images/bios-1.bin", CapturedImageIsNew = true };
                reportCapturedImage(result);
                return result;
            }

            public ILogHelper GetLogHelper() => new LogHelper();

            /// <summary>
            /// This and the members below throw NotSupportedException, so any call the panel makes
            /// beyond image capture and the log helper shows up as an exception rather than as a
            /// quiet default.
            /// </summary>
            public IpcStatus GetLastStatus(Guid pluginGuid) => throw new NotSupportedException();

            public IpcStatus PerformPrimaryAction(Guid pluginGuid) => throw new NotSupportedException();

            public Dictionary<Guid, string> GetQueueSubscription() => throw new NotSupportedException();

            public IEnumerable<IEventData> FindEvent(Guid qID, string source) => throw new NotSupportedException();

            public void ClearEvents(Guid qID) => throw new NotSupportedException();

            public EventLogCountResult GetEventLogCount() => throw new NotSupportedException();

            public CaptureImageResult CaptureImage(CaptureImageParameters args) => throw new NotSupportedException();

            public TelemetryDataResult GetTelemetryData(TelemetryDataParameters args) => throw new NotSupportedException();

            public bool RegisterForStatusNotification() => throw new NotSupportedException();

            public bool? IsPrimaryActionCompleted(Guid pluginGuid) => throw new NotSupportedException();

            public void ResendQueuedNotifications(Guid pluginGuid) => throw new NotSupportedException();

            public PlatinumConfiguration GetPlatinumConfiguration() => throw new NotSupportedException();
        }
    }
}
