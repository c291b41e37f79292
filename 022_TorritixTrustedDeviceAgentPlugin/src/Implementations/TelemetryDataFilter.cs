/*
 * Holds two settable timestamps, a high-water mark and a last policy update time, with no logic of
 * its own.
 */
namespace Torritix.TrustedDevice.Agent.Plugin.IOA.Implementations
{
    using System;

    public class TelemetryDataFilter
    {
        public DateTime HighWaterMark { get; set; }

        public DateTime LastPolicyUpdate { get; set; }
    }
}
