/*
 * Same shape as IEventData: timestamp, severity, component and message ids, and payload.
 */
using System;

namespace Torritix.TrustedDevice.Sel.Interfaces
{
    public interface IRawEventData
    {
        DateTime Timestamp { get; }
        EventSeverity Severity { get; }
        UInt16 ComponentId  { get;  }
        UInt16 MessageId { get; }
        byte[] Data { get; }
    }
}
