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
        ResendComplete
    }
}
