using System;

namespace Torritix.TrustedDevice.Common.DataObjects
{
    /// <summary>
    /// Kind of a primary-action status. The IPC side knows four kinds (message, error, completed, end of a
    /// resend); the other names the plug-ins report are synonyms of those.
    /// </summary>
    public enum PrimaryActionStatusType
    {
        Unknown = 0,
        Message = 1,
        Error = 2,
        Completed = 3,
        ReSendComplete = 4,
        ActionWarning = 5,

        Info = Message,
        Information = Message,
        InProgress = Message,
        Running = Message,
        Starting = Message,
        PrimaryActionStarted = Message,
        RequestInProgress = Message,
        ActionInfo = Message,

        Failed = Error,
        ActionFailed = Error,

        Complete = Completed,
        Success = Completed,
        ActionSucceeded = Completed,

        EndOfQueue = ReSendComplete
    }

    /// <summary>
    /// How waiting for a primary action ended.
    /// </summary>
    public enum PrimaryActionWaitStatus
    {
        Completed,
        ShutDown,
        TimedOut
    }

    /// <summary>
    /// One status report of a primary action, as queued for the console and sent over IPC.
    /// </summary>
    public class PrimaryActionStatus
    {
        public PrimaryActionStatusType MessageType { get; set; }

        public string Message { get; set; }

        public string JsonData { get; set; }

        public DateTime DateTimeReported { get; set; } = DateTime.UtcNow;

        /// <summary>
        /// False when the status is sent again from the queue (ResendQueuedNotifications).
        /// </summary>
        public bool OriginalNotification { get; set; } = true;
    }
}
