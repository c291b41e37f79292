/*
 * Property bag for one security product's status, filled by GetStatus from COM data or by
 * GetStatusFromWmi.
 */
using System;
using Torritix.TrustedDevice.Common.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.SSDataCollector.BaseClasses
{
    public class WscProductStatusData : IWscProductStatusData
    {
        public string ProductName { get; set; }

        public string ProductGuid { get; set; }

        public string ReportedStatus { get; set; }

        public DateTime ReportedTimestamp { get; set; }

        public string SignatureStatus { get; set; }
    }
}
