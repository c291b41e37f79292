/*
 * Holds one snapshot of endpoint details as settable strings plus a DateTime stamp, with no
 * validation or logic of its own.
 */
using System;

namespace DTDLocalConsole.Model
{
    public class EndPointData
    {
        public DateTime LocalTimeStamp { get; set; }
        public string ServiceTag { get; set; }
        public string BiosVersion { get; set; }
        public string ImageId { get; set; }
        public string ModelId { get; set; }
        public string OperatingSystemGeoLocation { get; set; }
        public string OperatingSystemVersion { get; set; }
    }
}
