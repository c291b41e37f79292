using System;
using Newtonsoft.Json;

namespace Torritix.TrustedDevice.Agent.Plugin.SecureEventLog.DataProvider
{
    /// <summary>
    /// The presens of this class denotes that the data provider added
    /// additional parameters to the metadata. The internal properties are
    /// populated before a Sync operation, serialized to JSON and the returned
    /// as Metadata. The logic on the next event scan operation will restore
    /// HighWatermark from the provided JSON.
    /// </summary>
    [JsonObject]
    internal class SecureEventLogHighWatermark
    {
        /// <summary>
        /// Date of the last SEL events included in the report
        /// </summary>
        [JsonProperty(PropertyName = "last")] internal DateTime LastFetched;
    }
}
