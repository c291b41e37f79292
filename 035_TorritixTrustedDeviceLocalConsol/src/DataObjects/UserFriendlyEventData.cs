/*
 * Turns a raw event into display strings that are fixed when the object is built.
 */
using Torritix.TrustedDevice.LocalConsole.Common.Interfaces;
using Torritix.TrustedDevice.Sel.Interfaces;
using System;

namespace Torritix.TrustedDevice.LocalConsole.Common.DataObjects
{
    public class UserFriendlyEventData : IUserFriendlyEventData
    {
        /// <inheridoc />
        public DateTime Timestamp { get; }

        /// <inheridoc />
        public string ComponentId { get; }

        /// <inheridoc />
        public string MessageId { get; }

        /// <inheridoc />
        public string Severity { get; }

        /// <inheridoc />
        public string Data { set; get; }

        /// <summary>
        /// Throws ArgumentNullException for a null event. Component and message ids are converted
        /// through the event's queue Guid, and the message id also gets the raw component id, since
        /// message ids are resolved per component. Data is the only property that can be changed
        /// later.
        /// </summary>
        public UserFriendlyEventData(IEventData eventData)
        {
            if (eventData == null)
            {
                throw new ArgumentNullException(nameof(eventData));
            }

            Timestamp = eventData.Timestamp;
            ComponentId = EventQueueDataHelpers.ToString(eventData.ComponentId, EventQueueDataHelpers.GetQueueGuid(eventData));
            MessageId = EventQueueDataHelpers.ToString(eventData.MessageId, EventQueueDataHelpers.GetQueueGuid(eventData), eventData.ComponentId);
            // Severity keeps the enum's name text rather than its number.
            Severity = eventData.Severity.ToString();
            Data = IEventDataHelpers.ToString(eventData, false, false);
        }
    }
}
