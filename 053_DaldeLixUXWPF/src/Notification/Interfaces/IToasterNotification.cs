using System;

using Microsoft;

using Windows.UI.Notifications;

namespace DaldeLix.UX.WPF.Notification.Interfaces;

/// <summary>
/// This is the contract for showing, updating and removing toasts, grouped under activation
/// strategies identified by Guid.
/// </summary>
public interface IToasterNotification : IDisposable
{
    /// <summary>
    /// Determines whether all toast notifications (including our own app) are allowed to show on screen.
    /// </summary>
    bool NotificationsAllowed { get; }

    bool RegisterActivationStrategy(Guid strategyId, IToastNotificationStrategy toastNotificationStrategy);

    bool UnregisterActivationStrategy(Guid strategyId);

    void ClearAllToastNotifications();

    bool NewNotificationFromMetaData(ToasterNotificationMetaData toasterNotificationMetaData);

    NotificationUpdateResult UpdateNotificationFromMetaData(UpdateToasterNotificationMetaData data);

    /// <summary>
    /// The toast is identified by both Guids, matching the pair stored in update metadata.
    /// </summary>
    void RemoveToastNotificationToastGuid(Guid toastGuid, Guid strategyId);

    void RemoveToastNotificationByStrategyId(Guid strategyId);

}
