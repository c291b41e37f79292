using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;


namespace Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Data
{
    /// <summary>
    /// Represents the SIEM Integration data source filter that can be written to or read from
    /// as JSON. Provides a timestamp used to collect appropriate data since
    /// the last upload.
    /// </summary>
    [Serializable]
    [DataContract(Name = "SiemIntegrationDataFilter"), JsonObject]
    public class SiemIntegrationDataFilter
    {
        /// <summary>
        /// The lowest telemetry epoch timestamp still to be sent. It is stored in the filter
        /// Location as JSON between uploads.
        /// </summary>
        public long EpochHighWaterMark { get; set; }
    }
}
