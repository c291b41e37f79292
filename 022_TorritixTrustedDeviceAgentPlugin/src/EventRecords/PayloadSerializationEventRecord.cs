using Torritix.TrustedDevice.Agent.Plugin.IOA;
using Torritix.TrustedDevice.Agent.Plugin.IOA.Implementations;
using Newtonsoft.Json;
using Torritix.TrustedDevice.Sel.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.IOA.EventRecords
{
    /// <summary>
    /// Event record for I/O Attacks
    /// </summary>
    [EventRecord("{2EC77609-FF22-4D67-80F6-93B0ED670A38}", 3, IoAReservedMessageIds.PayloadSerializationException)]
    [JsonObject]
    public class PayloadSerializationEventRecord : SecureEventRecord 
    {
    }
}
