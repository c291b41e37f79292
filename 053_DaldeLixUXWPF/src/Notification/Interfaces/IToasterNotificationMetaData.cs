/*
 * Describes a toast: strategy and toast identifiers, its XML payload, and a settable, nullable
 * expiration time.
 */
using System;

namespace DaldeLix.UX.WPF.Notification.Interfaces
{
    public interface IToasterNotificationMetaData
    {
        Guid StrategyId { get; }
        string XmlPayload { get; }
        Guid ToastGuid { get; }

        DateTimeOffset? ToastExpirationTime { get; set; }
    }
}
