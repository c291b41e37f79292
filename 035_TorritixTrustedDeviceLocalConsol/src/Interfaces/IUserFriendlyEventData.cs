using System;

namespace Torritix.TrustedDevice.LocalConsole.Common.Interfaces
{
    /// <summary>
    /// A secure event log entry in readable form, one row of the console's event list.
    /// </summary>
    public interface IUserFriendlyEventData
    {
        DateTime Timestamp { get; }

        string ComponentId { get; }

        string MessageId { get; }

        string Severity { get; }

        string Data { get; set; }
    }
}
