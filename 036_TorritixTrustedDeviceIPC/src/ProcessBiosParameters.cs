/*
 * Input for ProcessBios: a nonce string, a debug switch and a command-parse result code.
 */
using System.Runtime.Serialization;

namespace Torritix.TrustedDevice.IPC
{
    [DataContract]
    public class ProcessBiosParameters
    {
        [DataMember]
        public string NonceString { get; set; }

        [DataMember]
        public bool Debug { get; set; }

        [DataMember]
        public int CommandParseResult { get; set; }

    }
}
