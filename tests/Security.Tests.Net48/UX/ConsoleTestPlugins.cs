using System;
using System.Collections.Generic;
using DaldeLix.Common.Annotations;
using DaldeLix.UXLib;
using Torritix.TrustedDevice;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.IPC.Service.Client.ServiceReference;
using Torritix.TrustedDevice.LocalConsole.Common;
using Torritix.TrustedDevice.LocalConsole.Common.Panels;
using Torritix.TrustedDevice.Sel.Interfaces;

namespace Security.Tests.Net48.UX
{
    /// <summary>
    /// A console plug-in panel of a trusted-device plug-in (a PerformActionPanel on the console's home page),
    /// loaded by the console from the registry like any other.
    /// </summary>
    [Plugin(Id, "UXTestActionPanel")]
    public class TestActionPanel : PerformActionPanel
    {
        /// <summary>
        /// The same text feeds the Plugin attribute and, through new Guid, the base constructor, so
        /// it must stay valid GUID text or construction throws FormatException.
        /// </summary>
        public const string Id = "{6E0C51A4-3E3B-4D55-9F0B-2B6A8C1D7E01}";

        public TestActionPanel(IConsole console) : base(new Guid(Id), console)
        {
            HeaderText = "Test action";
            PromptText = "Press Refresh to run the test action.";
        }

        protected override string PluginNavText => "Test action";

        protected override int PluginNavPosition => 100;
    }

    /// <summary>
    /// A console page plug-in.
    /// </summary>
    [Plugin(Id, "UXTestPage")]
    public class TestPage : System.Windows.Forms.UserControl, IConsolePagePlugin
    {
        public const string Id = "{6E0C51A4-3E3B-4D55-9F0B-2B6A8C1D7E02}";

        /// <summary>
        /// The page takes the console but keeps nothing from it, and it has no content beyond its
        /// header text.
        /// </summary>
        public TestPage(IConsole console)
        {
        }

        public string HeaderText => "Test page";
    }

    /// <summary>
    /// The agent side of the console's IPC client (put in place through IpcServiceClientCommon.UseMock): it
    /// answers the last status of every action (its JSON data can be set) and records the actions performed.
    /// </summary>
    internal sealed class FakeIpcClient : IIpcServiceClientCommon
    {
        public event EventHandler<IpcStatus> StatusNotification;

        /// <summary>
        /// Grows by one entry per PerformPrimaryAction call, in call order and with duplicates
        /// kept, so a test can see which plug-in's action ran and how often.
        /// </summary>
        public List<Guid> PerformedActions { get; } = new List<Guid>();

        /// <summary>
        /// Read each time GetLastStatus builds a status, so a change affects only statuses fetched
        /// afterwards.
        /// </summary>
        public string LastStatusJson { get; set; } = "{\"Result\":\"Passed\"}";

        public TimeSpan IpcRetryInterval { get; set; }

        public TimeSpan IpcRetryTimeout { get; set; }

        /// <summary>
        /// Builds a new status on each call, whatever Guid is asked for, with a fixed report time,
        /// so every call gives the same text and time.
        /// </summary>
        public IpcStatus GetLastStatus(Guid pluginGuid) => new IpcStatus
        {
            MessageType = IpcStatusType.Completed,
            Message = "Last check passed",
            DateTimeReported = new DateTime(2026, 12, 13, 10, 0, 0),
            JsonData = LastStatusJson
        };

        public IpcStatus PerformPrimaryAction(Guid pluginGuid)
        {
            PerformedActions.Add(pluginGuid);
            return new IpcStatus { MessageType = IpcStatusType.Message, Message = "Check started", DateTimeReported = DateTime.Now };
        }

        /// <summary>
        /// Raises StatusNotification with the plug-in Guid as sender; with no subscriber, nothing
        /// happens.
        /// </summary>
        public void Notify(Guid pluginGuid, IpcStatus status) => StatusNotification?.Invoke(pluginGuid, status);

        public ILogHelper GetLogHelper() => new LogHelper();

        /// <summary>
        /// From here on, each member throws NotSupportedException, so a test that reaches one of
        /// them fails at once.
        /// </summary>
        public CaptureImageResult PerformImageCapture(Action<CaptureImageResult> reportCapturedImage) => throw new NotSupportedException();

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
