namespace Torritix.RENLABEX.Common;

using System;

/// <summary>
/// Options to control a transmission.
/// </summary>
[Flags]
public enum TransmissionOptions
{
    /// <summary>
    /// No options - use the default wchich is to queue and retry the transmission.
    /// </summary>
    None = 0,

    /// <summary>
    /// The transmission is required for basic functionality.
    /// </summary>
    Required = 1,

    /// <summary>
    /// The transmission is required for basic functionality if an extended use is active.
    /// </summary>
    ExtendedUse = 2,

    /// <summary>
    /// Transmit at once instead of queueing.
    /// </summary>
    Immediate = 4,
}
