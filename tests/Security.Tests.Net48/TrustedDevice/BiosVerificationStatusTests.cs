using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Torritix.TrustedDevice;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.IPC.Service.Client.ServiceReference;
using Torritix.TrustedDevice.LocalConsole.Common;
using Torritix.TrustedDevice.LocalConsole.Common.DataObjects;
using Torritix.TrustedDevice.Sel.Interfaces;
using BiosPayload = Torritix.TrustedDevice.Common.DataObjects.BiosPayload;
using BiosResultsResponse = Torritix.TrustedDevice.Common.DataObjects.BiosResultsResponse;
using Result = Torritix.TrustedDevice.Common.DataObjects.Result;

namespace Security.Tests.Net48.TrustedDevice
{
    /// <summary>
    /// The console reading the last BIOS verification status the agent's BIOS manager (092) reported.
    /// </summary>
    [Collection("WinForms")]
    public sealed class BiosVerificationStatusTests : IDisposable
    {
        public void Dispose() => IpcServiceClientCommon.UseMock(null);

        [Fact]
        public void The_console_reads_the_correlation_id_of_the_last_bios_verification()
        {
            // The result as the BIOS manager builds and reports it.
            var result = new Result
            {
                ReturnCode = 0, ImageId = "img-1", BiosVersion = "1.2.3",
                ServerResponseData = new BiosResultsResponse { Payload = new BiosPayload { ServiceTag = "ABC1234", VerificationResult = true } }
            };
            result.CorrelationId = Result.GetCorrelationID(result, new DateTime(2026, 12, 13, 10, 0, 0, DateTimeKind.Utc));
            IpcServiceClientCommon.UseMock(new LastStatusAgent(JsonConvert.SerializeObject(result, Formatting.Indented)));

            var status = new CommonIPCMethods().GetLastStatusBVResult();

            Assert.Equal(result.CorrelationId, status.CorrelationId);
            Assert.Equal("img-1", status.ImageId);
        }

        private sealed class LastStatusAgent : IIpcServiceClientCommon
        {
            private readonly string _json;

            public LastStatusAgent(string json) => _json = json;

            public event EventHandler<IpcStatus> StatusNotification { add { } remove { } }

            public TimeSpan IpcRetryInterval { get; set; }

            public TimeSpan IpcRetryTimeout { get; set; }

            public IpcStatus GetLastStatus(Guid pluginGuid) => new IpcStatus { MessageType = IpcStatusType.Completed, JsonData = _json };

            public ILogHelper GetLogHelper() => new LogHelper();

            public CaptureImageResult PerformImageCapture(Action<CaptureImageResult> reportCapturedImage) => throw new NotSupportedException();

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
