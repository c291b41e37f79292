using System.Runtime.Serialization;

namespace Torritix.TrustedDevice.IPC
{
    /// <summary>
    /// The callback map in PrimaryActionCallback has to stay in step with these members.
    /// </summary>
    [DataContract(Name = "IpcStatusType")]
    public enum IpcStatusType
    {
        [EnumMember]
        Error,
        [EnumMember]
        Completed,
        [EnumMember]
        Message,
        [EnumMember]
        ResendComplete,

        // The names the IPC plug-in (095) maps the primary-action states to
        ActionSucceeded = Completed,
        ActionFailed = Error,
        ActionInfo = Message,
        ActionWarning = Message
    }
}
