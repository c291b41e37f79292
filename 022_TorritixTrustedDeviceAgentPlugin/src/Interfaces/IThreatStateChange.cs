using System.Collections.Generic;
using Torritix.TrustedDevice.Common.Enums;
using Torritix.TrustedDevice.Sel.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.IOA.Interfaces
{
    /// <summary>
    /// Interface class to represent threat chain state change events to be passed to secure event manager for logging and telemetry purposes
    /// </summary>
    public interface IThreatStateChange
    {
        /// <summary>
        /// Gets a string representation of the threat attack type
        /// </summary>
        string AttackType { get; }

        /// <summary>
        /// Gets a string that will uniquely identify this attack for policy purposes
        /// </summary>
        string ChainIdentifier { get; }

        /// <summary>
        /// Gets the <see cref="ThreatState"/> prior being processed
        /// </summary>
        ThreatState PreviousState { get; }

        /// <summary>
        /// Gets the <see cref="ThreatState"/>  representing the current state of the threat chain
        /// </summary>
        ThreatState CurrentState { get; }

        /// <summary>
        /// Gets a collection of <see cref="IEventData"/> representing the events and in order of occurance
        /// contained in this threat chain state
        /// </summary>
        IEnumerable<IEventData> Events { get; }
    }
}
