using System;
using System.Collections.Generic;
using System.Runtime.Versioning;

using DaldeLix.Common;
using DaldeLix.UX.WPF.Notification.Interfaces;

using Microsoft;
using Microsoft.Toolkit.Uwp.Notifications;

using Windows.Foundation;
using Windows.UI.Notifications;

namespace DaldeLix.UX.WPF.Notification;

/// <summary>
/// This class uses the Toolkit library to provide a wrapper to simplify setting up Toast Notifications on Windows 10+ platforms.
/// It was created because the WPF Toaster Notification library has multiple dependency issues and is not signed by us so we could not use it in our installers
/// </summary>
[SupportedOSPlatform("windows10.0.17763.0")]
internal class UWPNotificationsWrapper : IUWPNotificationsWrapper, IDisposable
{
    /// <summary>
    /// Holds the list of notifications that need deleted at app exit
    /// </summary>
    private static readonly Dictionary<string, List<string>> NotificationsToDeleteOnAppExit = new();

    /// <summary>
    /// The logger
    /// </summary>
    private readonly ILog _log;

    /// <summary>
    /// To detect redundant calls.
    /// </summary>
    private bool _disposedValue;

    /// <summary>
    /// variable to stop adding to NotificationsToDeleteOnAppExit during app close
    /// </summary>
    private bool _isDisposing;

    /// <summary>
    /// A lock object to prevent errors when deleteing all notifications on exit
    /// </summary>
    private static readonly object Lock = new();

    /// <summary>
    /// Used when activated event is raised
    /// </summary>
    public event EventHandler<ToastNotificationActivatedEventArgsCompat>? OnActivated;

    /// <summary>
    ///  Singlton class meant to be used by the WPFToastNotifierService
    /// </summary>
    public UWPNotificationsWrapper(ILogFactory logCreator)
    {
        // A null factory is tolerated and leaves _log null, which is why every log call in this
        // class uses ?.
        if (logCreator is not null)
        {
            _log = logCreator.CreateLogger("UWPNote", typeof(UWPNotificationsWrapper));
        }

        // This is a static event, so the subscription outlives the instance until Dispose removes
        // it.
        ToastNotificationManagerCompat.OnActivated += ToastNotificationManagerCompat_OnActivated;

        // The dictionary is static and shared across instances. Constructing a new wrapper
        // discards any cleanup list an earlier instance had recorded.
        NotificationsToDeleteOnAppExit.Clear();
    }

    /// <summary>
    /// Private singlton
    /// </summary>
    private UWPNotificationsWrapper(ILog log)
    {
        _log = log;

        ToastNotificationManagerCompat.OnActivated += ToastNotificationManagerCompat_OnActivated;

        NotificationsToDeleteOnAppExit.Clear();

        // Only this constructor sets Instance. The public constructor leaves Instance untouched,
        // so Create can still be called afterwards.
        Instance = this;
    }

    /// <summary>
    /// Singlton instance of the  UWPNotificationsWrapper obj
    /// </summary>
    public static UWPNotificationsWrapper? Instance { get; private set; }

    /// <summary>
    /// Gets or sets do we want to uninstall All Toast Notifications On App Exit
    /// </summary>
    public bool UninstallAllToastNotificationsOnAppExit { get; set; }

    /// <summary>
    /// This builds a new notifier on each read and is true only when the system setting is Enabled.
    /// </summary>
    public bool NotificationsAllowed => ToastNotificationManagerCompat.CreateToastNotifier().Setting == NotificationSetting.Enabled;

    /// <summary>
    /// Creates a UWPNotificationsWrapper object.  There should only ever be 1
    /// </summary>
    public static UWPNotificationsWrapper Create(ILog? log = null)
    {
        // The lock only serialises Create calls. Other members touch the static dictionary without
        // holding it.
        lock(Lock)
        {
            // A second Create throws until Dispose resets Instance to null.
            _ = Instance != null ? throw new Exception($"{nameof(UWPNotificationsWrapper)} object already created") : 0;

            Instance = new UWPNotificationsWrapper(log);

            return Instance;
        }
    }

    /// <summary>
    /// Uninstalls all toast notifications associated with our app and clears the NotificationsToDeleteOnAppExit member dictionary
    /// </summary>
    public void UninstallAllToastNotifications()
    {
        // This removes every toast for the app, not only the tracked ones, so the tracking list is
        // cleared to match.
        ToastNotificationManagerCompat.Uninstall();

        NotificationsToDeleteOnAppExit.Clear();
    }

    /// <summary>
    /// Gets all the currently displayed notifications in Action Center and on-screen as banners (from any app)
    /// NOTE: This does not return the notifications currently in the process of animating onto the screen, even if they've appeared in Action Center
    /// NOTE: Access to ToastNotificationHistory (and the features described) requires at least version 2041 of Windows 10 (this is shipped in the May 2020 release)
    /// NOTE: This only returns toasts that are currently in the Action Center. If the user clears all toasts from action center, this list will be empty even if you previously scheduled notifications.
    /// </summary>
    public IReadOnlyList<ToastNotification> GetToastNotificationsHistory() => ToastNotificationManagerCompat.History.GetHistory();

    /// <summary>
    /// Provides the ability to update the data of a notification that has already been displayed
    /// </summary>
    /// <param name="notificationData"></param>
    /// <param name="tag"></param>
    /// <param name="group"></param>
    public NotificationUpdateResult UpdateToastNotification(NotificationData notificationData, string tag, string group)
    {
        Requires.NotNull(notificationData, nameof(notificationData));
        Requires.NotNullOrWhiteSpace(tag, nameof(tag));
        Requires.NotNullOrWhiteSpace(group, nameof(group));

        // The update is addressed by tag and group, so it reaches only a toast that was shown with
        // the same pair.
        return ToastNotificationManagerCompat.CreateToastNotifier().Update(notificationData, tag, group);
    }

    /// <summary>
    /// This caches the NotificationsToDeleteOnAppExit dictionary key = group value = list of tags
    /// </summary>
    /// <param name="tag"></param>
    /// <param name="group"></param>
    /// <returns></returns>
    private bool AddToastNotificationToDeleteOnAppExitDictionary(string tag, string group)
    {
        // Toasts shown without a tag or group cannot be removed individually later, so they are
        // never tracked.
        if (string.IsNullOrWhiteSpace(tag) || string.IsNullOrWhiteSpace(group))
        {
            return false;
        }

        // we already have this one, so just return success
        if (NotificationsToDeleteOnAppExit.ContainsKey(group) && NotificationsToDeleteOnAppExit[group].Contains(tag))
        {
            return true;
        }

        // add it to our list for removal later
        try
        {
            // The list for a group is created on first use. Later tags for the same group go into
            // that same list.
            if (!NotificationsToDeleteOnAppExit.TryGetValue(group, out var tagList))
            {
                tagList = new List<string>();

                NotificationsToDeleteOnAppExit[group] = tagList;
            }

            tagList.Add(tag);

            return true;
        }
        catch (Exception ex)
        {
            _log?.Error(ex, $"NotificationsToDeleteOnAppExit - Exception when adding tag/group to dictionary _NotificationsToDeleteOnAppExit = {ex.Message}");

            return false;
        }
    }

    /// <summary>
    /// removes an individual notification from _NotificationsToDeleteOnAppExit based on the tag & group that's passed in
    /// </summary>
    /// <param name="tag"></param>
    /// <param name="group"></param>
    /// <returns></returns>
    private bool RemoveToastNotificationFromDeleteOnAppExitDictionary(string tag, string group)
    {
        if (string.IsNullOrWhiteSpace(tag) || string.IsNullOrWhiteSpace(group))
        {
            return false;
        }

        // During Dispose the dictionary is being enumerated. Removing from it at that point would
        // invalidate the enumerator, so removal is skipped.
        if (_isDisposing)
        {
            return false;
        }

        // remove from NotificationsToDeleteOnAppExit
        return NotificationsToDeleteOnAppExit.ContainsKey(group) && NotificationsToDeleteOnAppExit[group].Remove(tag);
    }

    /// <summary>
    /// removes all notifications from _NotificationsToDeleteOnAppExit based on just the group.  ex) remove all toasts from a single app
    /// </summary>
    /// <param name="group"></param>
    /// <returns></returns>
    private static bool RemoveToastNotificationGroupFromDeleteOnAppExitDictionary(string group) => !string.IsNullOrWhiteSpace(group) && NotificationsToDeleteOnAppExit.Remove(group);

    /// <summary>
    /// Pops a toast notification on the screen
    /// </summary>
    /// <param name="toastNotification">An application-specific ToastContent implementation</param>
    /// <param name="removeToastNotificationOnAppExit"></param>
    public bool DisplayToastNotification(ToastNotification toastNotification, bool removeToastNotificationOnAppExit = false)
    {
        // The toast is tracked and handlers are attached even when notifications are disabled and
        // nothing is shown.
        if (toastNotification == null)
        {
            throw new ArgumentNullException(nameof(toastNotification));
        }

        if (removeToastNotificationOnAppExit)
        {
            // The result is ignored. A toast without a tag or group is shown anyway but is not
            // cleaned up on exit.
            AddToastNotificationToDeleteOnAppExitDictionary(toastNotification.Tag, toastNotification.Group);
        }

        // subscribe to the dismissed and failed events for logging
        toastNotification.Dismissed += ToastNotification_Dismissed;
        toastNotification.Failed += ToastNotification_Failed;

        var toastNotifier = ToastNotificationManagerCompat.CreateToastNotifier();

        // The return value reports only whether Show was attempted. Delivery failures arrive later
        // through the Failed event.
        if (toastNotifier.Setting == NotificationSetting.Enabled)
        {
            toastNotifier.Show(toastNotification);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Removes an individual toast notification by passing in tag & group
    /// </summary>
    /// <param name="tag"></param>
    /// <param name="group"></param>
    /// <exception cref="ArgumentNullException"></exception>
    public void RemoveToastNotificationByTag(string tag, string group)
    {
        Requires.NotNullOrWhiteSpace(tag, nameof(tag));
        Requires.NotNullOrWhiteSpace(group, nameof(group));

        // The toast is removed from the system history first. Tracking is updated afterwards.
        ToastNotificationManagerCompat.History.Remove(tag, group);

        RemoveToastNotificationFromDeleteOnAppExitDictionary(tag, group);
    }

    /// <summary>
    /// Removes all toast notifications in a group
    /// </summary>
    /// <param name="group"></param>
    /// <exception cref="ArgumentNullException"></exception>
    public void RemoveToastNotificationByGroup(string group)
    {
        Requires.NotNullOrWhiteSpace(group, nameof(group));

        ToastNotificationManagerCompat.History.RemoveGroup(group);

        RemoveToastNotificationGroupFromDeleteOnAppExitDictionary(group);
    }

    /// <summary>
    /// Called when the notification fails
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="args"></param>
    private void ToastNotification_Failed(ToastNotification sender, ToastFailedEventArgs args)
    {
        if (sender == null || args == null)
        {
            return;
        }

        _log?.Error($"{nameof(ToastNotification_Failed)} - {nameof(ToastNotification.Tag)} = {sender.Tag}, {nameof(ToastNotification.Group)} = {sender.Group}, {nameof(ToastFailedEventArgs.ErrorCode)} = {args.ErrorCode}");
    }

    /// <summary>
    /// Called when the notification is dismissed
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="args"></param>
    private void ToastNotification_Dismissed(ToastNotification sender, ToastDismissedEventArgs args)
    {
        if (sender == null || args == null)
        {
            return;
        }

        _log?.Trace($"{nameof(ToastNotification_Dismissed)} - {nameof(ToastNotification.Tag)} = {sender.Tag}, {nameof(ToastNotification.Group)} = {sender.Group}, {nameof(ToastDismissedEventArgs.Reason)} = {args.Reason}");
    }

    private void ToastNotificationManagerCompat_OnActivated(ToastNotificationActivatedEventArgsCompat e)
    {
        OnActivated?.Invoke(this, e);
    }

    /// <summary>
    /// Dispose logic
    /// </summary>
    /// <param name="disposing"></param>
    private void Dispose(bool disposing)
    {
        if (!_disposedValue)
        {
            if (disposing)
            {
                // This must be set before the cleanup loop below, because
                // RemoveToastNotificationByTag would otherwise modify the dictionary being
                // iterated.
                _isDisposing = true;

                try
                {
                    ToastNotificationManagerCompat.OnActivated -= ToastNotificationManagerCompat_OnActivated;

                    _log?.Trace("ToasterNotificationCompat - Cleaning up notifications");

                    // Full uninstall takes precedence over the per-tag list, which is then
                    // ignored.
                    if (UninstallAllToastNotificationsOnAppExit)
                    {
                        UninstallAllToastNotifications();
                    }
                    else
                    {
                        if (NotificationsToDeleteOnAppExit.Count > 0)
                        {
                            foreach (var (group, tagList) in NotificationsToDeleteOnAppExit)
                            {
                                foreach (var tag in tagList)
                                {
                                    // The Requires checks here cannot fail, because only non-blank
                                    // tags and groups are ever added.
                                    RemoveToastNotificationByTag(tag, group);
                                }
                            }
                        }
                    }

                    _log?.Trace("ToasterNotificationCompat - Done cleaning up notifications");
                }
                catch (Exception ex)
                {
                    _log?.Error(ex, "ToasterNotificationCompat - Exception cleaning up notifications");
                }
            }

            _disposedValue = true;

            _log?.Trace("ToasterNotificationCompat - Disposed");
        }

        // Instance is cleared even on repeated Dispose calls, which allows Create to be called
        // again.
        Instance = null;
    }

    // This code added to correctly implement the disposable pattern.
    public void Dispose()
    {
        // Do not change this code. Put cleanup code in 'Dispose(bool disposing)' method
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
