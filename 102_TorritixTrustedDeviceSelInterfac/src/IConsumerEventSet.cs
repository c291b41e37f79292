namespace Torritix.TrustedDevice.Sel.Interfaces;

using System.Security.Cryptography;

/// <summary>
/// Read side of an event set, used to fetch events and check the integrity of secure log files.
/// </summary>
public interface IConsumerEventSet : IDisposable
{

    //
    // Summary:
    //     Frees the resources held by the event set.
    void Close();

    //
    // Summary:
    //     GUID of the event set.
    Guid EventSetGuid
    {
        get;
    }

    //
    // Summary:
    //     Type (Secure/Insecure) of Event set.
    EventSetType Type
    {
        get;
    }

    //
    // Summary:
    //     Fetch all events from the event set.
    //
    // Parameters:
    //   source:
    //     Filter on source
    //
    // Returns:
    //     A collection of event data obtained from the storage associated with this event
    //     set.
    IEnumerable<IEventData> Fetch(string? source = null, SeverityLevel severity = SeverityLevel.All);
    
    //
    // Summary:
    //     Fetch events from the event set for a specific time span.
    //
    // Parameters:
    //   period:
    //     Fractional time window from now specifying how far back to look for events that
    //     should be obtained from the storage system.
    //
    //   source:
    //     Filter on source
    //
    // Returns:
    //     A collection of event data obtained from the storage associated with this event
    //     set.
    IEnumerable<IEventData> Fetch(TimeSpan period, string? source = null, SeverityLevel severity = SeverityLevel.All);
    
    //
    // Summary:
    //     Fetch events from the event set for a specific time span.
    //
    // Parameters:
    //   earliest:
    //     The earliest time for which to start pulling events from the storage system.
    //
    //   source:
    //     Filter on source
    //
    // Returns:
    //     A collection of event data obtained from the storage associated with this event
    //     set.
    IEnumerable<IEventData> Fetch(DateTime earliest, string? source = null, SeverityLevel severity = SeverityLevel.All);

    /// <summary>
    /// Method to fetch secured events from ADS files
    /// </summary>
    /// <param name="startIndex">The start indexing postion from where the events need to be fetched</param>
    /// <param name="source">The source</param>
    /// <returns>The list of IEventData</returns>
    IEnumerable<IEventData> Fetch(int startIndex, string? source = null, SeverityLevel severity = SeverityLevel.All);


    /// <summary>
    /// Performs the validation of self-validate for each secure log file
    /// </summary>
    void Validate();
}
