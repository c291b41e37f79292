/*
 * Request for GetTelemetryData that selects the content type, data source and score component,
 * with StartIndex and ReturnNumberOfRows as paging values.
 */
using Torritix.TrustedDevice.Common.Enums;
using System.Runtime.Serialization;

namespace Torritix.TrustedDevice.IPC
{
    [DataContract]
    public class TelemetryDataParameters
    {
        [DataMember]
        public TelemetryContentType ContentType { get; set; }

        [DataMember]
        public int StartIndex { get; set; }

        [DataMember]
        public int ReturnNumberOfRows { get; set; }

        [DataMember]
        public TelemetryDataSource DataSource { get; set; }

        [DataMember]
        public SecurityScoreComponent Component { get; set; }
    }
}
