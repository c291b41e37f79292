using System;
using Torritix.TrustedDevice.Sel.Interfaces;

namespace Torritix.TrustedDevice.Sel.Consumer.EventQueueElements
{
    /// <summary>
    /// EventListFilter is a helper class for filtering queue events by various criteria, including component id, 
    /// severity, earliest time stamp, and index in the queue.
    /// </summary>
    /// <see cref="EventSchema.ComponentId"/>
    /// <see cref="EventSchema.Severity"/>
    /// <see cref="IEventData.Timestamp"/>
    internal class EventListFilter
    {
        /// <summary>
        /// see <see cref="EventSchema.ComponentId"/> for further explanation
        /// </summary>
        internal ushort ComponentId;

        /// <summary>
        /// see <see cref="EventSchema.Severity"/> for further explanation
        /// </summary>
        internal SeverityLevel Severity;

        /// <summary>
        /// <see cref="IEventData.Timestamp"/> for further explanation
        /// </summary>
        internal DateTime Earliest = DateTime.MinValue;

        /// <summary>
        /// Filter by remaining guidelines, and element index in queue.
        /// </summary>
        internal int Index;

        /// <summary>
        /// constructor initializes default parameters that can be optionally overridden using static parameters provided
        /// </summary>
        /// <param name="componentId">if not supplied or 0, all component ids are allowed, typically don't supply this</param>
        /// <param name="severity">if not supplied or 0, then all severity levels are allowed</param>
        /// <param name="index">typically pass zero to start processing where events are at the end of the driver queue</param>
        /// <param name="earliest">typically don't supply this</param>
        /// <see cref="SeverityLevel"/>
        internal EventListFilter(ushort componentId = 65535, SeverityLevel severity = SeverityLevel.Unknown, int index = 0, DateTime earliest = default)
        {
            // When no earliest time is given, Earliest stays at DateTime.MinValue, so no event is
            // excluded by timestamp.
            if (earliest != default)
            {
                Earliest = earliest;
            }
            // The default of 65535 acts as the "any component" value in Include; a component ID of
            // 0 is matched exactly, despite what the parameter text says.
            ComponentId = componentId;
            Severity = severity;
            Index = index;
        }

        /// <summary>
        /// Determine if the current event given its index should be included in the filter
        /// </summary>
        /// <param name="data">the event data that may or may not be included</param>
        /// <param name="index">the index of the event in the queue</param>
        /// <returns>true if it should be included, false otherwise</returns>
        internal bool Include(IEventData data, int index)
        {
            if (index < Index) return false;
            if (data.Timestamp < Earliest) return false;
            // Events are kept when their severity value is at or below the filter's, so the
            // default must be the highest value for all events to pass.
            if ((uint)data.Severity > (uint)Severity) return false;
            // A ComponentId of 65535 disables the component check.
            if ((ComponentId != 65535) && (ComponentId != data.ComponentId)) return false;

            return true;
        }
    }
}
