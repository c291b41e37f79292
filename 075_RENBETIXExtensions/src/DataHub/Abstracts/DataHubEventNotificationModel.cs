using System.Collections.Generic;

namespace RENBETIX.Extensions.DataHub.Abstracts
{
    /// <summary>
    /// Payload of a DataHub event notification: the tags of the event, for example the tokens of
    /// the persons whose bookings changed.
    /// </summary>
    public class DataHubEventNotificationModel
    {
        public List<string> Tags { get; set; }
    }
}
