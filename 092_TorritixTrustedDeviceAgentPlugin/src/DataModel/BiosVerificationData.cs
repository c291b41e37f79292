/*
 * Serializable record of one BIOS verification result as JSON, with each JSON property name
 * matching its C# name. ReturnCode is a string here, unlike the numeric code on IResult.
 */
using System;
using System.Runtime.Serialization;
using Torritix.TrustedDevice.Common.Interfaces;
using Newtonsoft.Json;

namespace Torritix.TrustedDevice.Agent.Plugin.BIOS.DataModel
{
    [Serializable]
    [DataContract(Name = "BiosVerification")]
    [JsonObject]
    public class BiosVerificationData : IBiosVerificationData
    {
        [JsonProperty("ServiceTag")]
        public string ServiceTag { get; set; }

        [JsonProperty("ReturnCode")]
        public string ReturnCode { get; set; }

        [JsonProperty("BiosVerification")]
        public string BiosVerification { get; set; }

        [JsonProperty("CollectionTime")]
        public DateTime CollectionTime { get; set; }

        [JsonProperty("CorrelationId")]
        public string CorrelationId { get; set; }

        [JsonProperty("BiosVersion")]
        public string BiosVersion { get; set; }

        [JsonProperty("ImageId")]
        public string ImageId { get; set; }

        /// <summary>
        /// It has no JsonProperty attribute, but the default opt-out mode of JsonObject still
        /// serializes it under its own name.
        /// </summary>
        public bool OutOfDateBiosVersion { get; set; }

        [JsonProperty("RecommendedBiosVersion")]
        public string RecommendedBiosVersion { get; set; }
    }
}
