namespace Torritix.GalveVex.Common;


/// <summary>
/// State of a Transmission Request.
/// </summary>
public enum TransmissionState : int
{
    /// <summary>
    /// The request is queued and has not yet been processed.
    /// </summary>
    Queued = 1,

    /// <summary>
    /// The request was successfully transmitted.
    /// </summary>
    Successful = 2,

    /// <summary>
    /// The transmission failed with unknown reason or exception, so ignore the request and do not enqueue it again.
    /// </summary>
    FailedAndIgnored = 3,

    /// <summary>
    /// The transmission failed with unknown reason or exception, so enqueue the request for a new transmission attempt.
    /// </summary>
    FailedAndEnqueued = 4,

    /// <summary>
    /// Transmission failed because the user doesn't have the privilege to transmit the file: e.g. the user didn't consent to DAA.
    /// </summary>
    Cancelled = 5,
}
