using System.Security.Cryptography;

namespace Torritix.TrustedDevice.Sel.Interfaces;

public enum EventSetType
{
    Secure,
    Insecure
}

/// <summary>
/// Write side of an event set that takes single or batched events.
/// </summary>
public interface IEventSet : IDisposable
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
    //     Post an event.
    //
    // Parameters:
    //   source:
    //     Credential control, the source of the log.
    //
    //   severity:
    //     Severity to be associated with this event
    //
    //   eventFormat:
    //     Calling application defined event format.
    //
    //   rawEventData:
    //     Data associated with an event.
    void Post(string source, EventSeverity severity, ushort eventFormat, byte[]? rawEventData);

    //
    // Summary:
    //     Post an event.
    //
    // Parameters:
    //   eventData:
    //     The event data to be saved to the event set.
    void Post(IEventData eventData);

    //
    // Summary:
    //     Post multiple events.
    //
    // Parameters:
    //   multipleEvents:
    //     A collection of events to be posted to the event set.
    void Post(IEnumerable<IEventData> multipleEvents);

    /// <summary>
    /// Asks the provider to validate the event set.
    /// </summary>
    void ProviderValidate();
}
