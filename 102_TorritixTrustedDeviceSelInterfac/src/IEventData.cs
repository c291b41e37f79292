/*
 * Read-only view of one event record: when it happened, its severity, its component and message,
 * and its raw payload bytes.
 */
using System;

namespace Torritix.TrustedDevice.Sel.Interfaces
{
    /// <summary>
    /// Interface for event Data
    /// </summary>
    public interface IEventData
    {
        DateTime Timestamp { get; }
        EventSeverity Severity { get; }
        UInt16 ComponentId { get; }
        UInt16 MessageId { get; }
        byte[] Data { get; }
    }
}
