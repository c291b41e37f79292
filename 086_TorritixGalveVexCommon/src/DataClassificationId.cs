namespace Torritix.GalveVex.Common;


/// <summary>
/// Identification numbers for GalveVex data classification.
/// This is used by the data classificaiton framework to determine if we have permission to transmit a piece of data externally.
/// </summary>
public enum DataClassificationId : int
{
    /// <summary>
    /// The data is available to all retrieval mechanisms, internal and public.
    /// Device performance data and warranty data are examples of this.
    /// </summary>
    Public = 10,

    /// <summary>
    /// The data is only available internally, but not publicly. This is for data where the transmitter knows that the customer wants to remain private.
    /// </summary>
    Internal = 20,

    /// <summary>
    /// The data will be uploaded only if the User has consented to provide it.
    /// Network information such as Network interfaces and WiFi networks are examples of this.
    /// </summary>
    Restricted = 30,

    /// <summary>
    /// This data may only be uploaded if the user has consented to it:
    /// logs and system configuration data are examples of this.
    /// </summary>
    HighlyRestricted = 40,

    /// <summary>
    /// Diagnostic data of the product itself: pings, heartbeats and feature telemetry.
    /// </summary>
    Diagnostics = 50
}
