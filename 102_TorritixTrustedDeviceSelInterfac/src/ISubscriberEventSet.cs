namespace Torritix.TrustedDevice.Sel.Interfaces;

/// <summary>
/// Describes which sources and event formats a subscriber listens to in order to build a log.
/// </summary>
public interface ISubscriberEventSet
{
    /// <summary>
    /// GUID to identify this event set
    /// </summary>
    Guid SetId { get; }

    /// <summary>
    /// Name of the specific log to filter events from
    /// </summary>
    string LogName { get; }

    /// <summary>
    /// The length of records in this event log
    /// </summary>
    uint RecordLength { get; }

    /// <summary>
    /// The set of sources and their event formats to listen for to create a log
    /// </summary>
    Dictionary<string, ushort> Sources { get; }
}
