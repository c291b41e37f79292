using System;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture
{
    /// <summary>
    /// The two scan intervals. They are read from the registry (DWORDs under AgentConfiguration.ConfigRegistryKey\BiosEventCapture)
    /// on every use, so a changed value takes effect on the next pass, and clamped into the limits above; a missing
    /// key or value, or one that cannot be read, gives the default.
    /// </summary>
    public partial class BiosEventCapturePlugin
    {
        /// <summary>Registry key of the interval settings, below HKLM.</summary>
        public const string IntervalRegistryKey = AgentConfiguration.ConfigRegistryKey + @"\BiosEventCapture";

        public const string TimeToWaitBetweenAttributeSweepsValueName = "TimeToWaitBetweenAttributeSweepsInSeconds";

        public const string TimeToWaitBetweenAttributeReadsValueName = "TimeToWaitBetweenAttributeReadsInMilliseconds";

        /// <summary>Time between two scans of all attributes (1 to 48 hours, 12 hours by default).</summary>
        private TimeSpan TimeToWaitBetweenAttributeSweeps =>
            RestrictTimeSpan(TimeSpan.FromSeconds(ReadIntervalSetting(TimeToWaitBetweenAttributeSweepsValueName, DefaultTimeToWaitBetweenAttributeSweepsInSeconds)),
                _timeToWaitBetweenAttributeSweepsMin, _timeToWaitBetweenAttributeSweepsMax);

        /// <summary>Pause between two single attribute reads (0 to 2000 ms, 1 ms by default).</summary>
        private TimeSpan TimeToWaitBetweenAttributeReads =>
            RestrictTimeSpan(TimeSpan.FromMilliseconds(ReadIntervalSetting(TimeToWaitBetweenAttributeReadsValueName, DefaultTimeToWaitBetweenAttributeReadsInMilliseconds)),
                _timeToWaitBetweenAttributeReadsMin, _timeToWaitBetweenAttributeReadsMax);

        private int ReadIntervalSetting(string valueName, int defaultValue)
        {
            try
            {
                using (IRegistryKey key = (_registryKeyFactory ?? new Common.Helpers.RegistryKeyFactory()).OpenKey(IntervalRegistryKey))
                {
                    return key.QueryValue(valueName, defaultValue);
                }
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }
    }
}
