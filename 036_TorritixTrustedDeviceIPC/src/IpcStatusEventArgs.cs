/*
 * Carries one plugin status message over IPC and also serves as EventArgs; on the wire it is named
 * IpcStatus rather than by its class name.
 */
using System;
using System.Runtime.Serialization;

namespace Torritix.TrustedDevice.IPC
{
    [DataContract(Name = "IpcStatus")]
    public class IpcStatusEventArgs : EventArgs
    {
        [DataMember]
        public IpcStatusType MessageType { get; set; }
        [DataMember]
        public string Message { get; set; }
        [DataMember]
        public DateTime DateTimeReported { get; set; }
        [DataMember]
        public string JsonData { get; set; }
        [DataMember]
        public bool OriginalNotification { get; set; }

        /// <summary>
        /// These defaults hold only for objects built in code, because DataContractSerializer
        /// creates instances without running the constructor.
        /// </summary>
        public IpcStatusEventArgs()
        {
            Message = string.Empty;
            DateTimeReported = DateTime.Now;
            JsonData = string.Empty;
            OriginalNotification = true;
        }
    }
}
