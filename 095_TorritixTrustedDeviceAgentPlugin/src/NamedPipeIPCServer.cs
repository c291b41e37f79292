/*
 * Exposes the agent's IPC operations as a plugin: each public service method runs a call on one
 * shared IPCLogic instance inside InvokeFunction, and several first seed a default result that the
 * caller gets whenever the delegate does not reach its assignment and InvokeFunction returns
 * normally. InitializePlugin builds a SecurityCenterServiceHost around this object unless one was
 * injected, subscribes logging handlers to its lifecycle events, opens it, then initializes the
 * logic and marks the manager Started. StopPlugin closes, disposes and clears the host, and passes
 * a second delegate that sets the Stopped state. Both lifecycle methods take the same lock.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using DaldeLix.Common;
using DaldeLix.Common.Annotations;
using DaldeLix.Interfaces;
using Torritix.TrustedDevice.Agent.Plugin.IPCServer.Interfaces;
using Torritix.TrustedDevice.Common.Constants;
using Torritix.TrustedDevice.Common.DataObjects;
using Torritix.TrustedDevice.Common.Enums;
using Torritix.TrustedDevice.Common.Events;
using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.IPC;
using TelemetryConfiguration = Torritix.TrustedDevice.Common.DataObjects.TelemetryConfiguration;

namespace Torritix.TrustedDevice.Agent.Plugin.IPCServer
{
    /// <summary>
    ///     Named pipe IPC server plugin
    /// </summary>
    [ExcludeFromCodeCoverage]
    [Plugin(PluginId, PluginName, Version = PluginVersion)]
    public class NamedPipeIPCServer : TrustedDevicePluginBase, IPCServerPlugin, ISecurityCenterIPCService, ISecurityCenterIPCServiceCallback
    {
        public const string PluginName = "IPC Plugin";
        public const string PluginVersion = "1.0";
        public const string PluginId = "8E7D354C-0890-45A5-BC81-F5EF8105F0BF";
        public const string PluginLogId = "NPIPC";

        /// <summary>
        /// The chained constructor runs first, so IPCLogic is built with the LogHelper the base
        /// class set up, not with the log passed here; only this class's own logging uses the
        /// injected one.
        /// </summary>
        public NamedPipeIPCServer(IAgent agent, IServiceHost host, ILogHelper log)
            : this(agent)
        {
            // May be null; InitializePlugin then creates a host itself.
            _serviceHost = host;
            LogHelper = log ?? throw new ArgumentNullException("log");
        }

        /// <summary>
        /// Not readonly because StopPlugin clears it and InitializePlugin may replace it.
        /// </summary>
        private IServiceHost _serviceHost;
        private readonly Guid _pluginGuid = new Guid(PluginId);
        /// <summary>
        /// Guards InitializePlugin and StopPlugin only; the service methods do not take this lock.
        /// </summary>
        private readonly object _syncObject = new object();
        /// <summary>
        /// Every service method delegates to this one instance, so any state it keeps is shared by
        /// all IPC clients.
        /// </summary>
        private readonly IPCLogic _logic;

        /// <summary>
        /// The base receives the same plugin guid and log id as the constants above.
        /// </summary>
        public NamedPipeIPCServer(IAgent agent)
            : base(agent, new Guid(PluginId), null, PluginLogId, null)
        {
            // The executing assembly's file version becomes PluginVersion, while the constant
            // "1.0" is reported as PluginApiVersion.
            var currentVersion = FileVersionInfo
                                .GetVersionInfo(Assembly.GetExecutingAssembly().Location)
                                .FileVersion;

            PluginInfo = new AgentPluginInfo
            {
                PluginName        = PluginName,
                PluginGuid        = _pluginGuid,
                PluginVersion     = currentVersion,
                PluginApiVersion  = PluginVersion,
                PluginDescription = Resources.PluginDescriptionIPCServer,
                PluginState       = Resources.ManagerStateActive,
                PoliciesEnforced  = true,
                PluginEnabled     = true
            };

            // The logic starts with an empty callback list.
            _logic = new IPCLogic(agent, LogHelper, new List<ISecurityCenterIPCServiceCallback>());
        }

        public EventLogCountResult GetEventLogCount()
        {
            // Empty result that is returned as is if the logic call does not complete the
            // assignment.
            var evtResult = new EventLogCountResult();

            InvokeFunction(
                           () =>
                           {
                               evtResult = _logic.GetEventLogCount();
                           });

            return evtResult;
        }

        public BiosResult ProcessBios(ProcessBiosParameters args)
        {
            // The seeded return code stays in place unless the logic call assigns a new result.
            var biosResult = new BiosResult
            {
                ReturnCode = 6
            };

            InvokeFunction(
                           () => biosResult = _logic.ProcessBios(args));

            return biosResult;
        }

        public CaptureImageResult CaptureImage(CaptureImageParameters args)
        {
            // FailedErrUnknown is what the caller sees if the logic call does not complete the
            // assignment.
            var result = new CaptureImageResult
            {
                ReturnCode = ImageCaptureReturnCodes.FailedErrUnknown
            };

            InvokeFunction(
                           () =>
                           {
                               result = _logic.CaptureImage(args);
                           });

            return result;
        }

        /// <summary>
        /// Read in telemetry data from PluginDB or respective source according to parameters.
        /// If args is null, defaults will be used.
        /// </summary>
        /// <param name="args">Telemetry size/filter arguments. Can be null.</param>
        /// <returns><see cref="TelemetryDataResult"/></returns>
        public TelemetryDataResult GetTelemetryData(TelemetryDataParameters args)
        {
            // DataSource comes from args and falls back to PluginDB when args or its DataSource is
            // null; for example, null args yield TelemetryOpNotSupported with PluginDB. The args
            // are then passed to the logic unchanged, null included.
            var result = new TelemetryDataResult
            {
                ReturnCode = TelemetryResultReturn.TelemetryOpNotSupported,
                DataSource = args?.DataSource ?? TelemetryDataSource.PluginDB
            };

            InvokeFunction(
                           () =>
                           {
                               result = _logic.GetTelemetryData(args);
                           });

            return result;
        }

        /// <summary>
        /// Maps each of the four known primary action statuses to the IPC status of the same name;
        /// any other value is logged as an error and reported as ActionSucceeded.
        /// </summary>
        private IpcStatusType ConvertStatusTypes(PrimaryActionStatusType primaryActionStatusType)
        {
            IpcStatusType convertedStatus;

            switch(primaryActionStatusType)
            {
                case PrimaryActionStatusType.ActionSucceeded:
                    convertedStatus = IpcStatusType.ActionSucceeded;
                    break;

                case PrimaryActionStatusType.ActionWarning:
                    convertedStatus = IpcStatusType.ActionWarning;
                    break;

                case PrimaryActionStatusType.ActionFailed:
                    convertedStatus = IpcStatusType.ActionFailed;
                    break;

                case PrimaryActionStatusType.ActionInfo:
                    convertedStatus = IpcStatusType.ActionInfo;
                    break;

                default:
                    LogHelper.LogError("Bad status while retrieving last status");
                    convertedStatus = IpcStatusType.ActionSucceeded;
                    break;
            }

            return convertedStatus;
        }

        /// <summary>
        /// Call the primary action for the specified plugin
        /// </summary>
        /// <param name="pluginGuid">Plugin guid</param>
        /// <returns>IpcStatusEventArgs</returns>
        public IpcStatusEventArgs PerformPrimaryAction(Guid pluginGuid)
        {
            // The delegate's return value is passed back through InvokeFunction; the status from
            // the logic is copied field by field, with only MessageType converted.
            return InvokeFunction(
                                  () =>
                                  {
                                      var nextStatus = _logic.PerformPrimaryAction(pluginGuid);

                                      return new IpcStatusEventArgs
                                      {
                                          MessageType          = ConvertStatusTypes(nextStatus.MessageType),
                                          Message              = nextStatus.Message,
                                          DateTimeReported     = nextStatus.DateTimeReported,
                                          JsonData             = nextStatus.JsonData,
                                          OriginalNotification = nextStatus.OriginalNotification
                                      };
                                  });
        }

        /// <summary>
        /// Registers without a callback argument; RegisterCallbackClient is the overload that hands
        /// a specific callback to the logic.
        /// </summary>
        public bool RegisterForStatusNotification()
        {
            return InvokeFunction(() => _logic.RegisterForStatusNotification());
        }

        /// <summary>
        /// Internal, so only code in this assembly can register a particular callback client.
        /// </summary>
        internal bool RegisterCallbackClient(ISecurityCenterIPCServiceCallback callback)
        {
            return InvokeFunction(() => _logic.RegisterForStatusNotification(callback));
        }

        /// <summary>
        /// Gets the last IPC status from the specified plugin
        /// </summary>
        /// <param name="pluginGuid">Plugin Guid</param>
        /// <returns>IpcStatusEventArgs</returns>
        public IpcStatusEventArgs GetLastStatus(Guid pluginGuid)
        {
            // Same copying as PerformPrimaryAction, but reads the last reported status instead of
            // triggering an action.
            return InvokeFunction(() =>
                                  {
                                      var nextStatus = _logic.GetLastStatus(pluginGuid);

                                      return new IpcStatusEventArgs
                                      {
                                          MessageType          = ConvertStatusTypes(nextStatus.MessageType),
                                          Message              = nextStatus.Message,
                                          DateTimeReported     = nextStatus.DateTimeReported,
                                          JsonData             = nextStatus.JsonData,
                                          OriginalNotification = nextStatus.OriginalNotification
                                      };
                                  });
        }

        public void ResendQueuedNotifications(Guid pluginGuid)
        {
            // Nothing is returned, so the caller cannot tell whether queued notifications were
            // resent.
            InvokeFunction(
                           () =>
                           {
                               _logic.ResendQueuedNotifications(pluginGuid);
                           });
        }

        /// <summary>
        /// The nullable result from the logic is passed through unchanged, so null reaches the
        /// caller as null.
        /// </summary>
        public bool? IsPrimaryActionCompleted(Guid pluginGuid)
        {
            return InvokeFunction(() => _logic.IsPrimaryActionCompleted(pluginGuid));
        }

        public TelemetryConfiguration GetTelemetryConfiguration()
        {
            return InvokeFunction(() => _logic.GetTelemetryConfiguration());
        }

        public override void InitializePlugin()
        {
            lock (_syncObject)
            {
                // The order matters: the principal policy is set before the host opens, handlers
                // are subscribed before Open so the Opening and Opened events get logged, and the
                // logic is initialized and Started set only after the host has opened.
                InvokeFunction(() =>
                               {
                                   // Get the Executing user's info
                                   AppDomain.CurrentDomain.SetPrincipalPolicy(PrincipalPolicy.WindowsPrincipal);
                                   LogHelper.LogInfo("IPC Plugin - InitializePlugin called!");

                                   // Register to receive named pipe IPC messages from the current user process
                                   LogHelper.LogInfo("IPC Plugin - InitializePlugin: starting named pipe IPC server");

                                   // create NP service host
                                   if(_serviceHost == null)
                                       _serviceHost = new SecurityCenterServiceHost(this, LogHelper);

                                   // StopPlugin clears the host, so each initialization after a
                                   // stop subscribes to a new host rather than adding handlers
                                   // twice to the same one.
                                   _serviceHost.Opened += HostOpened;
                                   _serviceHost.Opening += HostOpening;
                                   _serviceHost.Closing += HostClosing;
                                   _serviceHost.Closed += HostClosed;
                                   _serviceHost.Faulted += HostFaulted;

                                   // Starts accepting named pipe requests, which call back into
                                   // this object's service methods.
                                   _serviceHost.Open();

                                   // Runs after the host is open, so requests can arrive before
                                   // the logic finishes initializing.
                                   _logic.Initialize();

                                   SetManagerState(ManagerState.Started);
                               });
            }
        }

        public override void StopPlugin()
        {
            lock (_syncObject)
            {
                InvokeFunction(
                               () =>
                               {
                                   LogHelper.LogInfo("IPC Plugin - StopPlugin called.");
                                   // Stopping is set before the host is closed so the state
                                   // reflects the shutdown while it is in progress.
                                   SetManagerState(ManagerState.Stopping);

                                   // Null-conditional calls let StopPlugin run before any
                                   // initialization or twice in a row without touching a missing
                                   // host.
                                   _serviceHost?.Close();
                                   _serviceHost?.Dispose();
                                   // With the field cleared, the next InitializePlugin builds a
                                   // new SecurityCenterServiceHost even if a host was injected
                                   // through the constructor.
                                   _serviceHost = null;
                               },
                               () =>
                               {
                                   // Passed as a separate delegate from the shutdown steps above.
                                   SetManagerState(ManagerState.Stopped);
                               });
            }
        }

        /// <summary>
        /// Forwards a plugin's status report to the shared logic.
        /// </summary>
        public void ReportStatus(Guid           pluginGuid,
                                 IpcStatusEventArgs ipcStatus)
        {
            InvokeFunction(() => _logic.ReportStatus(pluginGuid, ipcStatus));
        }

        /// <summary>
        ///     Event handler for when the service host reports Fault
        /// </summary>
        private void HostFaulted(object sender, EventArgs e)
        {
            // Only logs at warning level; the host is not reopened or stopped here.
            LogHelper.LogWarning("HostFaulted.");
        }

        /// <summary>
        ///     Event handler for when the service host reports Closed
        /// </summary>
        private void HostClosed(object sender, EventArgs e)
        {
            // Logged when the host finishes closing, normally during StopPlugin.
            LogHelper.LogInfo("HostClosed.");
        }

        /// <summary>
        ///     Event handler for when the service host reports Closing
        /// </summary>
        private void HostClosing(object sender, EventArgs e)
        {
            // Logged when the host begins closing, after the Stopping state has been set.
            LogHelper.LogInfo("HostClosing.");
        }

        /// <summary>
        ///     Event handler for when the service host reports Opening
        /// </summary>
        private void HostOpening(object sender, EventArgs e)
        {
            // Logged as Open starts, since the handler is subscribed before Open is called.
            LogHelper.LogInfo("HostOpening.");
        }

        /// <summary>
        ///     Event handler for when the service host reports Opened
        /// </summary>
        private void HostOpened(object sender, EventArgs e)
        {
            // Logged once the host is open and before the logic is initialized.
            LogHelper.LogInfo("HostOpened.");
        }
    }
}
