/*
 * Wraps Windows toast notifications behind a disposable interface: show a toast, update it by tag
 * and group, remove by tag or by group, read the history, uninstall all, and check whether
 * notifications are allowed, with activations raised through an event that uses the toolkit's
 * compat arguments.
 */
using Microsoft.Toolkit.Uwp.Notifications;
using System;
using System.Collections.Generic;
using Windows.UI.Notifications;

namespace DaldeLix.UX.WPF.Notification.Interfaces
{
    public interface IUWPNotificationsWrapper : IDisposable
    {
        bool UninstallAllToastNotificationsOnAppExit { get; set; }
        bool NotificationsAllowed { get; }
        void UninstallAllToastNotifications();
        IReadOnlyList<ToastNotification> GetToastNotificationsHistory();
        bool DisplayToastNotification(ToastNotification toastNotification, bool removeToastNotificationOnAppExit = false);
        NotificationUpdateResult UpdateToastNotification(NotificationData notificationData, string tag, string group);
        void RemoveToastNotificationByTag(string tag, string group);
        void RemoveToastNotificationByGroup(string group);
        event EventHandler<ToastNotificationActivatedEventArgsCompat> OnActivated;
    }
}
