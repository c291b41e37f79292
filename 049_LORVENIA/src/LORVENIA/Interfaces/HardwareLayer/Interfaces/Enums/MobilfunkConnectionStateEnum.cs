using System;

namespace LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums
{
    /// <summary>
    /// Enum for the mobile connection state
    /// </summary>
    public enum MobilfunkConnectionStateEnum
    {
        /// <summary>
        /// Unknown is 0, so it is the default when no state has been set.
        /// </summary>
        Unknown = 0,
        Online = 1,
        Connected = Online,
        Offline = 2,
        Disconnected = Offline,
        Connecting = 3,
    }
}
