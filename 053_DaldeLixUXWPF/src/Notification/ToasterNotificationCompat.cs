/*
 * Shows, updates and removes Windows toast notifications through an injected wrapper, and routes
 * toast activations to strategies registered by Guid. Before display, GetToastNotification loads
 * the XML payload and appends strategyId and toastGuid pairs to the toast's launch value and to
 * each non-protocol action's arguments. It then tags the toast with the toast Guid and groups it
 * by strategy id, the same tag and group that the update and removal calls pass on. Activation
 * events are moved onto the WPF dispatcher, parsed back into those pairs and handed to the
 * matching strategy. Activations for an unregistered strategy are cached and replayed when
 * RegisterActivationStrategy later adds it.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Runtime.Versioning;
using DaldeLix.Common;
using DaldeLix.UX.WPF.Notification.Interfaces;
using Microsoft.Toolkit.Uwp.Notifications;
using Windows.Data.Xml.Dom;
using Windows.UI.Notifications;

namespace DaldeLix.UX.WPF.Notification
{
    [SupportedOSPlatform("windows10.0.17763.0")]
    public sealed class ToasterNotificationCompat : IToasterNotification, IDisposable
    {
        private static readonly object Lock = new object();
        private const string StrategyIdKey = "strategyId";
        private const string ToastGuidKey = "toastGuid";
        private const string ActionTagName = "action";
        private const string ToastTagName = "toast";
        private const string LaunchAttributeName = "launch";
        private const string ArgumentAttributeName = "arguments";
        private const string ProtocolName = "protocol";
        private const string ActivationTypeName = "activationType";

        private readonly ILog _log;
        private readonly IUWPNotificationsWrapper _uwpNotificationsWrapper;
        /// <summary>
        /// Registered strategies keyed by strategy id, written by the register and unregister
        /// methods and read in InvokeStrategy.
        /// </summary>
        private readonly IDictionary<Guid, IToastNotificationStrategy> _strategyDictionary = new Dictionary<Guid, IToastNotificationStrategy>();

        // This dictionary with either store data or be a lookup table if we actually get the activation before the strategy is registered
        private readonly IDictionary<Guid, List<ToastNotificationActivatedEventArgsCompat>> _activationDataCache = new Dictionary<Guid, List<ToastNotificationActivatedEventArgsCompat>>();
        /// <summary>
        /// Set once Dispose has run, so a second call does nothing.
        /// </summary>
        private bool _disposedValue;

        /// <summary>
        /// Static, so one setting applies to every instance; its value is copied into the wrapper
        /// only when an instance is disposed, so it must be set before Dispose to take effect.
        /// </summary>
        public static bool UninstallAllToastNotificationsOnAppExit { get; set; } = false;

        public ToasterNotificationCompat(IUWPNotificationsWrapper notificationsWrapper, ILogFactory logCreator = null)
        {
            Microsoft.Requires.NotNull(notificationsWrapper, nameof(notificationsWrapper));
            // The logger is optional; every log call in this class uses ?. so a null factory
            // simply means no logging.
            if (logCreator != null)
            {
                _log = logCreator.CreateLogger("Toast", typeof(ToasterNotificationCompat));
            }

            _uwpNotificationsWrapper = notificationsWrapper;
            // Subscribed for the lifetime of this object and removed again in Dispose; the handler
            // only queues work on the dispatcher.
            notificationsWrapper.OnActivated += ToastNotificationManagerCompat_OnActivated;
        }

        /// <summary>
        /// False when there is no wrapper, otherwise whatever the wrapper reports.
        /// </summary>
        public bool NotificationsAllowed => _uwpNotificationsWrapper != null && _uwpNotificationsWrapper.NotificationsAllowed;

        public void ClearAllToastNotifications()
        {
            _uwpNotificationsWrapper?.UninstallAllToastNotifications();
        }

        public bool RegisterActivationStrategy(Guid strategyId, IToastNotificationStrategy toastNotificationStrategy)
        {
            // TryAdd returns false when the id is already present, leaving the earlier strategy in
            // place.
            var returnValue = _strategyDictionary.TryAdd(strategyId, toastNotificationStrategy);
            // Cached activations are replayed whether or not the add succeeded, using the strategy
            // passed in here, in the order InvokeStrategy queued them.
            if (_activationDataCache.TryGetValue(strategyId, out var lookupValue))
            {
                // Process waiting data
                // Can't rely on toastGuid being registered correctly
                foreach (var it in lookupValue)
                {
                    // The raw argument string is parsed here because the cache stores the original
                    // event args, not the parsed arguments.
                    toastNotificationStrategy.OnActivated(ToastArguments.Parse(it.Argument), it.UserInput);
                }
                // remove the cached entry after the loop
                _activationDataCache.Remove(strategyId);
            }

            return returnValue;
        }

        public bool UnregisterActivationStrategy(Guid strategyId)
        {
            // Removes only the strategy; activations that arrive afterwards for this id go into
            // the cache again.
            return _strategyDictionary.Remove(strategyId);
        }

        public bool NewNotificationFromMetaData(ToasterNotificationMetaData toasterNotificationMetaData)
        {
            Microsoft.Requires.NotNull(toasterNotificationMetaData, nameof(toasterNotificationMetaData));
            // The toast Guid becomes the notification tag and the strategy id its group, which is
            // how later updates and removals find it.
            var notification = GetToastNotification(toasterNotificationMetaData.XmlPayload, toasterNotificationMetaData.StrategyId, toasterNotificationMetaData.ToastGuid);
            // A null notification means the payload was empty or could not be loaded and prepared;
            // GetToastNotification logs those cases rather than throwing.
            if (notification == null || _uwpNotificationsWrapper == null)
            {
                return false;
            }

            // ExpirationTime is set only when a value was supplied and is otherwise left
            // untouched.
            if (toasterNotificationMetaData.ToastExpirationTime.HasValue)
            {
                notification.ExpirationTime = toasterNotificationMetaData.ToastExpirationTime;
            }

            if (toasterNotificationMetaData.BindedValues != null)
            {
                // The bound values fill the bindable fields in the XML, such as the progress bar
                // keys set up by the metadata factory.
                notification.Data = new NotificationData(toasterNotificationMetaData.BindedValues);
            }

            // RemoveToastOnAppExit is passed through to the wrapper unchanged.
            return _uwpNotificationsWrapper.DisplayToastNotification(notification, toasterNotificationMetaData.RemoveToastOnAppExit);
        }

        public NotificationUpdateResult UpdateNotificationFromMetaData(UpdateToasterNotificationMetaData data)
        {
            Microsoft.Requires.NotNull(data, nameof(data));
            // Sequence number 0 is given with the new values; the keys must match the bindable
            // names used when the toast was created, such as progressValue and progressStatus.
            var notificationData = new NotificationData(data.UpdateValues, 0u);
            // Guid.ToString gives the same text used for Tag and Group in GetToastNotification, so
            // the update targets that toast; Failed is returned when there is no wrapper.
            return _uwpNotificationsWrapper?.UpdateToastNotification(notificationData, data.ToastGuid.ToString(), data.StrategyId.ToString()) ?? NotificationUpdateResult.Failed;
        }

        public void RemoveToastNotificationToastGuid(Guid toastGuid, Guid strategyId)
        {
            Microsoft.Requires.NotEmpty(toastGuid, ToastGuidKey);
            Microsoft.Requires.NotEmpty(strategyId, StrategyIdKey);

            // Tag and group mirror those set in GetToastNotification, so this removes the toast
            // shown with that toast Guid and strategy id.
            _uwpNotificationsWrapper?.RemoveToastNotificationByTag(toastGuid.ToString(), strategyId.ToString());
        }

        public void RemoveToastNotificationByStrategyId(Guid strategyId)
        {
            Microsoft.Requires.NotEmpty(strategyId, StrategyIdKey);

            // Removes by group, which is the strategy id string given to each toast in
            // GetToastNotification.
            _uwpNotificationsWrapper?.RemoveToastNotificationByGroup(strategyId.ToString());
        }

        private void ToastNotificationManagerCompat_OnActivated(object sender, ToastNotificationActivatedEventArgsCompat e)
        {
            // Driving all of this onto the Dispatcher bus isn't ideal, but for the foreseeable future, that's how we're going to do it.
            System.Windows.Application.Current.Dispatcher.BeginInvoke(() =>
            {
                // InvokeStrategy catches and logs its own exceptions, so nothing thrown by a
                // strategy escapes the dispatcher callback.
                InvokeStrategy(e);
            });
        }

        private void InvokeStrategy(ToastNotificationActivatedEventArgsCompat args)
        {
            try
            {
                // The argument string carries the strategyId and toastGuid pairs appended by
                // UpdateActions or UpdateLaunch.
                var arguments = ToastArguments.Parse(args.Argument);
                // Get our strategy from the toast
                var strategyId = arguments[StrategyIdKey];

                if (string.IsNullOrWhiteSpace(strategyId))
                {
                    _log?.Warning("InvokeStrategy - strategyId was empty");
                    return;
                }
                // An id that is not a valid Guid makes Parse throw, which the catch below logs.
                var guidStrategyId = Guid.Parse(strategyId);
                if (!_strategyDictionary.TryGetValue(guidStrategyId, out var strategy))
                {
                    _log?.Warning($"{nameof(InvokeStrategy)} - {StrategyIdKey}: {strategyId} was not registered");

                    // The raw args are kept per strategy id until RegisterActivationStrategy
                    // replays and removes them; nothing else in this class clears the cache.
                    if (_activationDataCache.ContainsKey(guidStrategyId))
                    {
                        _activationDataCache[guidStrategyId].Add(args);
                    }
                    else
                    {
                        _activationDataCache[guidStrategyId] = new List<ToastNotificationActivatedEventArgsCompat>()
                        {
                            args
                        };
                    }

                    return;
                }

                _log?.Trace("InvokeStrategy - Activating strategy " + strategyId);
                // The user input from the activation is passed along with the parsed arguments.
                strategy.OnActivated(arguments, args.UserInput);
            }
            catch (Exception e)
            {
                _log?.Error(e, "InvokeStrategy - Exception");
            }
        }

        private void Dispose(bool disposing)
        {
            if (!_disposedValue)
            {
                if (disposing)
                {
                    try
                    {
                        _log?.Trace("ToasterNotificationCompat - Cleaning up notifications");
                        if (_uwpNotificationsWrapper != null)
                        {
                            // Unsubscribing first stops new activations from being queued while
                            // and after the wrapper is disposed.
                            _uwpNotificationsWrapper.OnActivated -= ToastNotificationManagerCompat_OnActivated;
                            _uwpNotificationsWrapper.UninstallAllToastNotificationsOnAppExit = UninstallAllToastNotificationsOnAppExit;
                            _uwpNotificationsWrapper?.Dispose();
                        }
                        _log?.Trace("ToasterNotificationCompat - Done cleaning up notifications");
                    }
                    catch (Exception e)
                    {
                        // Cleanup failures are logged and swallowed, and the object is still
                        // marked as disposed.
                        _log?.Error(e, "ToasterNotificationCompat - Exception cleaning up notifications");
                    }
                }
                _disposedValue = true;
                _log?.Trace("ToasterNotificationCompat - Disposed");
            }
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private XmlDocument UpdateArgumentsAndParameters(XmlDocument document, string strategyId, string toastGuid)
        {
            try
            {
                // Actions are updated before the toast's launch attribute; both steps change the
                // same document in place.
                UpdateActions(ref document, strategyId, toastGuid);
                UpdateLaunch(ref document, strategyId, toastGuid);
                return document;
            }
            catch (InvalidOperationException exCOMException)
            {
                _log?.Error(exCOMException, "UpdateArgumentsAndParameters - Exception");
            }
            catch (Exception e)
            {
                _log?.Error(e, "UpdateArgumentsAndParameters - Exception");
            }

            // Reached only when either update step threw; the caller passes this null straight
            // into the ToastNotification constructor.
            return null;
        }

        private static void UpdateActions(ref XmlDocument document, string strategyId, string toastGuid)
        {
            // Every action element in the document, including buttons added by the metadata
            // factory.
            var actionNodes = document.GetElementsByTagName(ActionTagName);
            foreach (var actionNode in actionNodes)
            {
                if (actionNode == null)
                {
                    continue;
                }

                var activeType = actionNode.Attributes.GetNamedItem(ActivationTypeName);
                // Protocol actions keep their arguments unchanged, since in toast XML that
                // attribute holds the URI to open.
                if (activeType != null && activeType.NodeValue.Equals(ProtocolName))
                {
                    continue;
                }
                var args = actionNode.Attributes.GetNamedItem(ArgumentAttributeName);
                // Appends both ids to the existing arguments: with arguments a=1, strategy S and
                // toast T the value becomes a=1;strategyId=S;toastGuid=T.
                actionNode.Attributes.GetNamedItem(ArgumentAttributeName).NodeValue = $"{args?.NodeValue}" + $";{StrategyIdKey}={strategyId};{ToastGuidKey}={toastGuid}";
            }
        }

        private static void UpdateLaunch(ref XmlDocument document, string strategyId, string toastGuid)
        {
            var toastNodes = document.GetElementsByTagName(ToastTagName);
            // Null entries are dropped and the nodes are copied into a list before any attribute
            // is changed.
            var listToUpdate = toastNodes.Where(node => node != null).ToList();
            foreach (var node in listToUpdate)
            {
                // A toast without a launch attribute gets one holding only the two ids, for
                // example strategyId=S;toastGuid=T; this branch does not check activationType.
                if (node.Attributes.GetNamedItem(LaunchAttributeName) == null)
                {
                    var launchNode = document?.CreateAttribute(LaunchAttributeName);
                    if (launchNode != null)
                    {
                        launchNode.InnerText = $"{StrategyIdKey}={strategyId};{ToastGuidKey}={toastGuid}";
                        node.Attributes.SetNamedItem(launchNode);
                    }
                }
                else
                {
                    var activeType = node.Attributes.GetNamedItem(ActivationTypeName);
                    // A protocol toast keeps its launch value, which then holds the URI to open.
                    if (activeType != null && activeType.NodeValue.Equals(ProtocolName))
                    {
                        continue;
                    }

                    var launchNode = node.Attributes.GetNamedItem(LaunchAttributeName);
                    var launch = launchNode?.NodeValue?.ToString();
                    // An existing launch value such as a=1 becomes a=1;strategyId=S;toastGuid=T.
                    node.Attributes.GetNamedItem(LaunchAttributeName).NodeValue =
                    $"{launch};{StrategyIdKey}={strategyId};{ToastGuidKey}={toastGuid}";
                }
            }
        }

        private ToastNotification GetToastNotification(string notificationXml, Guid strategyId, Guid toastGuid)
        {
            try
            {
                // Empty XML is logged at debug level and yields no notification.
                if (string.IsNullOrEmpty(notificationXml))
                {
                    _log?.Debug("GetToastNotification - XML was empty");
                    return null;
                }

                // DTDs are refused and external references are not resolved while the payload is
                // parsed.
                var xmlLoadSettings = new XmlLoadSettings
                {
                    ResolveExternals = false,
                    ProhibitDtd = true
                };
                var xml = new XmlDocument();
                xml.LoadXml(notificationXml, xmlLoadSettings);
                xml = UpdateArgumentsAndParameters(xml, strategyId.ToString(), toastGuid.ToString());
                // Tag and Group are the string forms of the same Guids written into the arguments,
                // and the update and removal methods pass these back to the wrapper.
                var toastNotification = new ToastNotification(xml)
                {
                    Tag = toastGuid.ToString(),
                    Group = strategyId.ToString()
                };
                return toastNotification;
            }
            catch (Exception ex)
            {
                // Load, rewrite and construction errors are all logged here and turned into a null
                // result.
                _log?.Error(ex, "GetToastNotification - Error getting toast notification");
            }

            return null;
        }
    }
}
