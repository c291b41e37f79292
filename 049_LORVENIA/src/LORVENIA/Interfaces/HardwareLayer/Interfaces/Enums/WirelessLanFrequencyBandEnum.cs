using System;

namespace LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums
{
    /// <summary>
    /// Enum for wireless lan frequencyband
    /// </summary>
    public enum WirelessLanFrequencyBandEnum
    {
        /// <summary>
        /// Each value matches its band, for example 5 for 5 GHz; 0 means not known.
        /// </summary>
        Unknown = 0,
        Band2_4GHz = 2,
        Band5GHz = 5
    }
}
