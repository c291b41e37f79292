using System;
using System.Collections.Generic;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.IPC.Service.Client.ServiceReference;
using Torritix.TrustedDevice.Sel.Interfaces;

namespace Torritix.TrustedDevice.LocalConsole.Common
{
    /// <summary>
    /// The console's client of the agent: the IPC service calls (retried), the status notifications the agent
    /// sends, image capture, and access to the secure event log queues.
    /// </summary>
    public interface IIpcServiceClientCommon : ISecurityCenterIPCService
    {
        /// <summary>
        /// A status notification of the agent; the sender is the plug-in's Guid.
        /// </summary>
        event EventHandler<IpcStatus> StatusNotification;

        TimeSpan IpcRetryInterval { get; set; }

        TimeSpan IpcRetryTimeout { get; set; }

        ILogHelper GetLogHelper();

        CaptureImageResult PerformImageCapture(Action<CaptureImageResult> reportCapturedImage);

        Dictionary<Guid, string> GetQueueSubscription();

        IEnumerable<IEventData> FindEvent(Guid qID, string source);

        void ClearEvents(Guid qID);
    }
}
