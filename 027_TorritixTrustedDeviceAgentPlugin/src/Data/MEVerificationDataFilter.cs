/*
 * A serializable holder for one 64-bit epoch high-water mark value, usable by binary,
 * data-contract and Json.NET serializers.
 */
using System.Runtime.Serialization;
using System;
using Newtonsoft.Json;

namespace Torritix.TrustedDevice.Agent.Plugin.MEVerification.Data
{
    [Serializable]
    [DataContract(Name = "MEVerificationDataFilter")]
    [JsonObject]
    public class MEVerificationDataFilter
    {
        /// <inheritdoc cref="System.Int64"/>
        public long EpochHighWaterMark { get; set; }
    }
}
