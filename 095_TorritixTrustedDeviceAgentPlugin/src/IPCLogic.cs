/*
 * Serves IPC requests by routing each one to an agent plugin found by GUID, and turns a missing
 * plugin into an error result instead of an exception. The constructor fills two GUID allowlists.
 * Initialize must run afterwards to resolve the plugin references; until it does, every
 * plugin-backed call takes its not-found path. Primary-action and status calls check the GUID
 * against one of the allowlists, then ask the agent for that plugin's IPrimaryAction on every
 * call. Status events go out through a callback list shared with the constructor's caller, and one
 * lock guards registration, delivery and the removal of callbacks that throw.
 */
using DaldeLix.Interfaces;
using Torritix.TrustedDevice.Agent.Plugin.BIOS.Interfaces;
using Torritix.TrustedDevice.Agent.Plugin.ImageCapture.Interfaces;
using Torritix.TrustedDevice.Agent.Plugin.ImageStore.Interfaces;
using Torritix.TrustedDevice.Agent.Plugin.SSDataPublisher.Interfaces;
using Torritix.TrustedDevice.Common.CommandLine;
using Torritix.TrustedDevice.Common.Constants;
using Torritix.TrustedDevice.Common.DataObjects;
using Torritix.TrustedDevice.Common.Enums;
using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.IPC;
using Torritix.TrustedDevice.Sel.Interfaces;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Torritix.TrustedDevice.Agent.Plugin.IPCServer
{
    /// <summary>
    /// Most public entry points name an unnamed calling thread "IPC Pipe"; a thread that already
    /// has a name keeps it.
    /// </summary>
    public class IPCLogic
    {
        private readonly IAgent _agent;
        private readonly ILogHelper _logHelper;

        /// <summary>
        /// Plugin references resolved by Initialize. Each stays null when the agent has no plugin
        /// with that GUID, and every method here checks for null before using one.
        /// </summary>
        private IBiosManager _biosPlugin;
        private IBiosImageCapture _biosImageCapturePlugin;
        private IImageStoreFactory _biosImageStorePlugin;
        private IEventQueueController _eventQueueController;
        private IEndpointDataPlugin _endpointPlugin;
        private ISSDataPublisherPlugin _securityScorePublisherPlugin;
        private ITelemetryConsumerPlugin _telemetryConsumerPlugin;

        /// <summary>
        /// GUID allowlists built once by the constructor. PerformPrimaryAction and
        /// IsPrimaryActionCompleted consult the first; GetLastStatus and ResendQueuedNotifications
        /// consult the second.
        /// </summary>
        private List<Guid> _allowedPrimaryActionList;
        private List<Guid> _allowedPushNotificationList;

        /// <summary>
        /// The reference from the constructor is kept, not copied, so registrations and removals
        /// made here change the caller's list too.
        /// </summary>
        private readonly List<ISecurityCenterIPCServiceCallback> _callbackList;

        /// <summary>
        /// Fixed plugin identifiers, used both for lookups through the agent and as allowlist
        /// entries.
        /// </summary>
        private readonly Guid _biosGuid = new Guid("4345CBAD-0910-48C1-B822-901A809A5590");
        private readonly Guid _biosEventCaptureGuid = new Guid("C7BD74F0-52B2-4DD4-9356-A893A2700BE3");
        private readonly Guid _ioaGuid = new Guid("88A0FEC3-7260-4F4E-B8FD-867B0EFBE09B");
        private readonly Guid _securityScorePublisherGuid = new Guid("D2BD5C2D-3869-4EB7-8723-9E17DFD6A79C");
        private readonly Guid _meVerificationPluginGuid = new Guid("CB18BDDF-94DD-44E1-84CB-69912CBBC9A3");
        private readonly Guid _cveVerificationPluginGuid = new Guid("9C1A8B38-CDC9-45B6-807E-F5DFFB719308");
        private readonly Guid _telemetryGuid = new Guid("C62CD838-D49C-445C-AAE0-94B64AB5BA53");
        private readonly Guid _siemIntegrationPluginGuid = new Guid("A920586F-A0E2-40A6-A254-B8E17F65A560");
        private readonly Guid _scvPluginGuid = new Guid("7178FB8E-2667-4A00-B16F-FB7A5F5C1937");

        /// <summary>
        /// Guards every read and write of _callbackList made by this class, so a registration
        /// cannot change the list while ReportStatus is enumerating it.
        /// </summary>
        private readonly object _callbackSync = new object();


        /// <summary>
        /// All three arguments are required. The allowlists are built here, while plugin lookup
        /// waits for Initialize.
        /// </summary>
        public IPCLogic(IAgent agent, ILogHelper logHelper, List<ISecurityCenterIPCServiceCallback> callbackList)
        {
            _agent = agent ?? throw new ArgumentNullException(nameof(agent));
            _logHelper = logHelper ?? throw new ArgumentNullException(nameof(logHelper));
            _callbackList = callbackList ?? throw new ArgumentNullException(nameof(callbackList));

            PopulateAllowedPrimaryActionList();
            PopulateAllowedPushNotificationList();
        }

        /// <summary>
        /// Lookups that find nothing leave the field null. A plugin found under a GUID that does
        /// not implement the expected interface makes the explicit cast throw InvalidCastException,
        /// and the lookups after it are skipped.
        /// </summary>
        public void Initialize()
        {
            _biosPlugin = (IBiosManager)_agent.FindPluginByGuid(_biosGuid);
            _biosImageCapturePlugin = (IBiosImageCapture)_agent.FindPluginByGuid(new Guid("58864B0B-F455-40A1-B71F-209FC8346C0E"));
            _biosImageStorePlugin = (IImageStoreFactory)_agent.FindPluginByGuid(new Guid("2D802626-B862-4FC1-BBDC-AC495FA9FCAA"));
            _eventQueueController = (IEventQueueController)_agent.FindPluginByGuid(new Guid("B0A297AC-0063-4BA0-97BA-1BBE9BBBE283"));
            _endpointPlugin = (IEndpointDataPlugin)_agent.FindPluginByGuid(new Guid("4B85556D-23AE-4F93-BA48-9EB59182040A"));
            _securityScorePublisherPlugin = (ISSDataPublisherPlugin)_agent.FindPluginByGuid(_securityScorePublisherGuid);
            _telemetryConsumerPlugin = (ITelemetryConsumerPlugin)_agent.FindPluginByGuid(_telemetryGuid);
        }

        /// <summary>
        /// Sends the status event to every registered callback while holding the lock for the whole
        /// pass, so RegisterForStatusNotification waits until all callbacks have returned. A
        /// callback that throws does not stop the others; it is recorded and removed once the loop
        /// ends.
        /// </summary>
        public void ReportStatus(Guid pluginGuid, IpcStatusEventArgs ipcStatus)
        {
            ArgumentNullException.ThrowIfNull(ipcStatus, nameof(ipcStatus));

            // Allocated only when a callback fails, so a pass with no failures allocates nothing.
            List<ISecurityCenterIPCServiceCallback> messedUpCallbacks = null;

            _logHelper.LogTrace($"Reporting status for plugin {pluginGuid}, original notification = {ipcStatus.OriginalNotification}");
            lock (_callbackSync)
            {
                foreach (ISecurityCenterIPCServiceCallback callback in _callbackList)
                {
                    try
                    {
                        callback.ReportStatus(pluginGuid, ipcStatus);
                    }
                    catch (ObjectDisposedException)
                    {
                        _logHelper.LogTrace("Failed to report plugin status since the callback has been disposed");
                        // callback in question has been disposed of and needs to be removed from known callbacks list
                        UpdateErrorList(ref messedUpCallbacks, callback);
                    }
                    catch (Exception e)
                    {
                        _logHelper.LogException(e);
                        UpdateErrorList(ref messedUpCallbacks, callback);
                    }
                }

                // Removal waits until the loop ends because removing from a List during foreach
                // makes the enumerator throw InvalidOperationException.
                RemoveFaultyCallbacks(messedUpCallbacks);
            }
        }

        /// <summary>
        /// When the event queue plugin was not resolved, returns a result with EventLogCount left
        /// at its default.
        /// </summary>
        public EventLogCountResult GetEventLogCount()
        {
            var result = new EventLogCountResult();

            if (string.IsNullOrEmpty(Thread.CurrentThread.Name))
            {
                Thread.CurrentThread.Name = "IPC Pipe";
            }
            _logHelper.LogInfo($"GetEventLogCount has been called.");

            if (_eventQueueController != null)
            {
                result.EventLogCount = _eventQueueController.GetEventLogCount();
            }
            else
            {
                _logHelper.LogError("GetEventLogCount Event Log plugin was not found!");
            }

            _logHelper.LogInfo($"GetEventLogCount returning.");
            return result;
        }

        /// <summary>
        /// Runs the BIOS flow headlessly with the caller's nonce. The checks run in order and the
        /// first failure decides the code. A missing capture, store or BIOS plugin leaves
        /// ReturnCode at 6, and an invalid config gives 2. Otherwise the plugin's own result is
        /// copied.
        /// </summary>
        public BiosResult ProcessBios(ProcessBiosParameters args)
        {
            ArgumentNullException.ThrowIfNull(args, nameof(args));

            var result = new BiosResult { ReturnCode = 6 };

            if (string.IsNullOrEmpty(Thread.CurrentThread.Name))
            {
                Thread.CurrentThread.Name = "IPC Pipe";
            }
            _logHelper.LogInfo($"ProcessBios has been called.");

            BiosAgentConfig biosConfig = new BiosAgentConfig
            {
                Headless = true,
                NonceString = args.NonceString
            };

            if (_biosImageCapturePlugin == null)
            {
                _logHelper.LogError("ProcessBios BIOS Image Capture plugin was not found!");
            }
            else if (_biosImageStorePlugin == null)
            {
                _logHelper.LogError("ProcessBios BIOS Image Capture plugin was not found!");
            }
            else if (_biosPlugin == null)
            {
                _logHelper.LogError("ProcessBios BIOS plugin was not found!");
            }
            else if (!biosConfig.Validate())
            {
                _logHelper.LogError("ProcessBios BiosAgentConfig was invalid!");
                result.ReturnCode = 2;
            }
            else
            {
                var processFlashOperationResult = _biosPlugin.ProcessBios(
                    biosConfig, 
                    args.CommandParseResult, 
                    _biosImageCapturePlugin, 
                    _biosImageStorePlugin);

                // A null operation result maps to ReturnCode 6, address 0, CapturedImageIsNew
                // false, and null path and URL. That is the same code a missing plugin produces.
                result.ReturnCode = processFlashOperationResult?.ReturnCode ?? 6;
                result.BiosStartAddress = processFlashOperationResult?.BiosStartAddress ?? 0;
                result.CapturedImageFilePath = processFlashOperationResult?.CapturedImageFilePath;
                result.CapturedImageIsNew = processFlashOperationResult?.CapturedImageIsNew ?? false;
                result.ApiUrl = processFlashOperationResult?.ApiUrl;
            }

            _logHelper.LogInfo($"ProcessBios returning.");
            return result;
      }

        /// <summary>
        /// Forwards args unchanged to the capture plugin and returns its result. When the plugin
        /// was not resolved, returns PluginNotFound rather than null.
        /// </summary>
        public CaptureImageResult CaptureImage(CaptureImageParameters args)
        {
            CaptureImageResult result = null;

            if (string.IsNullOrEmpty(Thread.CurrentThread.Name))
            {
                Thread.CurrentThread.Name = "IPC Pipe";
            }
            _logHelper.LogInfo($"CaptureImage has been called.");
            
            if (_biosImageCapturePlugin != null)
            {
                result = _biosImageCapturePlugin.CaptureImage(args);
            }
            else
            {
                _logHelper.LogError("CaptureImage BIOS Image Capture plugin was not found!");
                result = new CaptureImageResult { ReturnCode = ImageCaptureReturnCodes.PluginNotFound };
            }

            _logHelper.LogInfo($"CaptureImage returning.");
            return result;
        }

        /// <summary>
        /// Dispatches on ContentType. The preset result with UnknownErrorOccurred is returned when
        /// args is null, or when ContentType is neither Standard nor SecurityScore. The two handled
        /// types replace it with a result of their own.
        /// </summary>
        public TelemetryDataResult GetTelemetryData(TelemetryDataParameters args)
        {
            _logHelper.LogInfo($"GetTelemetryData has been called " +
                $"{(args != null ? args.ContentType.ToString() : "NULL args")}.");

            var result = new TelemetryDataResult
            {
                ReturnCode = TelemetryResultReturn.UnknownErrorOccurred,
                DataSource = args?.DataSource ?? default,
                Component = args?.Component ?? default
            };
            
            if (string.IsNullOrEmpty(Thread.CurrentThread.Name))
            {
                Thread.CurrentThread.Name = "IPC Pipe";
            }

            if (args == null)
            {
                _logHelper.LogInfo($"GetStandardTelemetry returning due to invalid arguments.");
            }
            else
            {
                switch (args.ContentType)
                {
                    case TelemetryContentType.Standard:
                        result = GetStandardTelemetry(args);
                        break;

                    case TelemetryContentType.SecurityScore:
                        result = GetSecurityScoreData(args);
                        break;
                }
            }

            _logHelper.LogInfo($"GetTelemetryData returning.");
            return result;
        }

        /// <summary>
        /// Runs an allowlisted plugin's primary action and always returns a status. A GUID outside
        /// the list yields an "Unknown plugin" error, and so does a primary action that reports a
        /// null status. A listed GUID whose plugin or primary action is absent yields "Missing
        /// plugin". For example, the telemetry GUID is only in the push list, so it gets "Unknown
        /// plugin" here.
        /// </summary>
        public PrimaryActionStatus PerformPrimaryAction(Guid pluginGuid)
        {
            _logHelper.LogInfo($"PerformPrimaryAction has been called.");

            PrimaryActionStatus result = null;

            if (_allowedPrimaryActionList.Contains(pluginGuid))
            {
                _logHelper.LogInfo($"Performing the primary action for plugin {pluginGuid}");
                var primaryAction = GetPrimaryAction(pluginGuid);
                if (primaryAction != null)
                {
                    primaryAction.PerformPrimaryAction(out var actionStatus);
                    result = actionStatus;
                }
                else
                {
                    result = new PrimaryActionStatus
                    {
                        MessageType = PrimaryActionStatusType.Error,
                        Message = $"Missing plugin {pluginGuid}"
                    };
                }
            }

            if (result == null)
            {
                _logHelper.LogError($"Unknown plugin {pluginGuid} when trying to perform primary action");

                result = new PrimaryActionStatus
                {
                    MessageType = PrimaryActionStatusType.Error,
                    Message = $"Unknown plugin {pluginGuid}"
                };
            }

            _logHelper.LogInfo($"PerformPrimaryAction returning.");

            return result;
        }

        /// <summary>
        /// Registers nothing and always returns false; only the overload that takes a callback adds
        /// to the list.
        /// </summary>
        public bool RegisterForStatusNotification()
        {
            _logHelper.LogWarning("RegisterForStatusNotification called without a callback — use the overload that accepts a callback");
            return false;
        }

        /// <summary>
        /// Rejects null but not duplicates, so a callback added twice receives every ReportStatus
        /// call twice. The add takes the same lock that ReportStatus holds while it delivers.
        /// </summary>
        public bool RegisterForStatusNotification(ISecurityCenterIPCServiceCallback callback)
        {
            if (callback == null)
            {
                _logHelper.LogError("Failed to add callback for status notification — callback is null");
                return false;
            }

            _logHelper.LogInfo("Adding callback for status notification");

            lock (_callbackSync)
            {
                _callbackList.Add(callback);
            }

            return true;
        }

        /// <summary>
        /// Uses the push allowlist, so the telemetry GUID is accepted here. Any null along the way
        /// becomes an "Unknown plugin" error, so callers never get null: an unlisted GUID, a
        /// missing plugin, a missing primary action or a null status.
        /// </summary>
        public PrimaryActionStatus GetLastStatus(Guid pluginGuid)
        {
            _logHelper.LogInfo($"GetLastStatus has been called.");

            PrimaryActionStatus result = null;

            if (_allowedPushNotificationList.Contains(pluginGuid))
            {
                _logHelper.LogInfo($"Retrieving last status for plugin {pluginGuid}");
                result = GetPrimaryAction(pluginGuid)?.GetStatus();
            }

            if (result == null)
            {
                _logHelper.LogError($"Unknown plugin {pluginGuid} when trying to retrieve last status");

                result = new PrimaryActionStatus
                {
                    MessageType = PrimaryActionStatusType.Error,
                    Message = $"Unknown plugin {pluginGuid}"
                };
            }

            _logHelper.LogInfo($"GetLastStatus returning.");

            return result;
        }

        /// <summary>
        /// Reports nothing back to the caller. For an allowlisted GUID, a missing plugin is only
        /// logged by GetPrimaryAction, and a missing primary action is skipped without a log entry.
        /// </summary>
        public void ResendQueuedNotifications(Guid pluginGuid)
        {
            _logHelper.LogInfo($"ResendQueuedNotifications has been called.");

            if (_allowedPushNotificationList.Contains(pluginGuid))
            {
                _logHelper.LogInfo($"Requesting to resend queued notifications for {pluginGuid}");
                GetPrimaryAction(pluginGuid)?.ResendQueuedNotifications();
            }
            else
            {
                _logHelper.LogError($"Unknown plugin {pluginGuid} when trying to request resend of queued notifications");
            }

            _logHelper.LogInfo($"ResendQueuedNotifications returning.");
        }

        /// <summary>
        /// Returns the plugin's own answer, or null in three cases: the GUID is not in the
        /// primary-action list, the plugin is missing, or its primary action is missing. A null
        /// result does not say which.
        /// </summary>
        public bool? IsPrimaryActionCompleted(Guid pluginGuid)
        {
            _logHelper.LogInfo($"IsPrimaryActionCompleted has been called.");

            bool? result = null;
            if (_allowedPrimaryActionList.Contains(pluginGuid))
            {
                _logHelper.LogInfo($"{nameof(NamedPipeIPCServer)} - Retrieving completed status for plugin {pluginGuid}");
                result = GetPrimaryAction(pluginGuid)?.IsPrimaryActionCompleted();
            }
            else
            {
                result = null;
                _logHelper.LogError($"Unknown plugin {pluginGuid} when trying to retrieve completed status");
            }

            _logHelper.LogInfo($"IsPrimaryActionCompleted returning.");
            return result;
        }

        /// <summary>
        /// Falls back to a newly constructed TelemetryConfiguration, so callers get an object even
        /// without the telemetry consumer plugin.
        /// </summary>
        public TelemetryConfiguration GetTelemetryConfiguration()
        {
            TelemetryConfiguration result;

            if (_telemetryConsumerPlugin != null)
            {
                result = _telemetryConsumerPlugin.GetTelemetryConfiguration();
            }
            else
            {
                result = new TelemetryConfiguration();
                _logHelper.LogError("Telemetry Consumer plugin was not found");
            }

            return result;
        }

        private void PopulateAllowedPrimaryActionList()
        {
            _allowedPrimaryActionList = new List<Guid>
            {
                _biosGuid,
                _biosEventCaptureGuid,
                _ioaGuid,
                _securityScorePublisherGuid,
                _meVerificationPluginGuid,
                _cveVerificationPluginGuid,
                _siemIntegrationPluginGuid,
                _scvPluginGuid
            };
        }

        /// <summary>
        /// Matches the primary-action list except for the telemetry GUID. GetLastStatus and
        /// ResendQueuedNotifications accept that GUID, while PerformPrimaryAction and
        /// IsPrimaryActionCompleted reject it.
        /// </summary>
        private void PopulateAllowedPushNotificationList()
        {
            _allowedPushNotificationList = new List<Guid>
            {
                _biosGuid,
                _biosEventCaptureGuid,
                _ioaGuid,
                _securityScorePublisherGuid,
                _meVerificationPluginGuid,
                _cveVerificationPluginGuid,
                _siemIntegrationPluginGuid,
                _telemetryGuid,
                _scvPluginGuid
            };
        }

        /// <summary>
        /// Component is always None on this path. Only the BIOS and Endpoint sources have a
        /// provider; any other source ends as FailureToCommunicate with a not-found log entry.
        /// </summary>
        private TelemetryDataResult GetStandardTelemetry(TelemetryDataParameters args)
        {
            _logHelper.LogInfo($"GetStandardTelemetry has been called.");

            var result = new TelemetryDataResult
            {
                ReturnCode = TelemetryResultReturn.UnknownErrorOccurred,
                DataSource = args.DataSource,
                Component = SecurityScoreComponent.None
            };

            ITelemetryDataProvider provider = null;
            switch(args.DataSource)
            {
                case TelemetryDataSource.BIOS:
                    provider = _biosPlugin;
                    break;
                case TelemetryDataSource.Endpoint:
                    provider = _endpointPlugin;
                    break;
                default:
                    result.ReturnCode = TelemetryResultReturn.FailureToCommunicate;
                    break;
            }
            
            if (provider != null)
            {
                // An empty sequence still counts as Success, with Data left unset. Select is lazy,
                // so each item is serialized to indented JSON only when Data is enumerated, and
                // the provider's sequence is walked again then, after Any has already walked it
                // once.
                var data = provider.GetTelemetryData();
                if (data.Any())
                {
                    result.Data = data.Select(item => JsonConvert.SerializeObject(item, Formatting.Indented));
                }

                result.ReturnCode = TelemetryResultReturn.Success;
            }
            else
            {
                _logHelper.LogError($"{nameof(GetStandardTelemetry)} {args.DataSource} plugin was not found!");
                result.ReturnCode = TelemetryResultReturn.FailureToCommunicate;
            }

            _logHelper.LogInfo($"GetStandardTelemetry returning.");
            return result;
        }

        /// <summary>
        /// Follows the same pattern as GetStandardTelemetry for security score components.
        /// DataSource is always None, Component echoes the request, and a missing publisher plugin
        /// gives FailureToCommunicate.
        /// </summary>
        private TelemetryDataResult GetSecurityScoreData(TelemetryDataParameters args)
        {
            _logHelper.LogInfo($"GetSecurityScoreData has been called.");

            var result = new TelemetryDataResult
            {
                ReturnCode = TelemetryResultReturn.UnknownErrorOccurred,
                DataSource = TelemetryDataSource.None,
                Component = args.Component
            };

            if (_securityScorePublisherPlugin != null)
            {
                // As in GetStandardTelemetry, empty data is Success with Data unset, and
                // serialization is deferred until Data is enumerated.
                var data = _securityScorePublisherPlugin.GetComponentData(args.Component);
                if (data.Any())
                {
                    result.Data = data.Select(item => JsonConvert.SerializeObject(item, Formatting.Indented));
                }

                result.ReturnCode = TelemetryResultReturn.Success;
            }
            else
            {
                _logHelper.LogError($"GetSecurityScoreData Security Score Publisher plugin was not found!");
                result.ReturnCode = TelemetryResultReturn.FailureToCommunicate;
            }


            _logHelper.LogInfo($"GetSecurityScoreData returning.");
            return result;
        }

        /// <summary>
        /// Looks the plugin up on every call instead of caching it. Null comes back when the plugin
        /// is absent, which is logged, and when it has no PrimaryAction, which is not. A plugin
        /// that is not an ITrustedDevicePluginBase makes the cast throw.
        /// </summary>
        private IPrimaryAction GetPrimaryAction(Guid pluginGuid)
        {
            var plugin = (ITrustedDevicePluginBase)_agent.FindPluginByGuid(pluginGuid);
            if (plugin == null)
            {
                _logHelper.LogError($"Unable to locate plugin {pluginGuid}");
                return null;
            }

            return plugin.PrimaryAction;
        }

        /// <summary>
        /// Passed by ref so that the list created on the first failure is stored in the caller's
        /// variable and reused for later failures.
        /// </summary>
        private static void UpdateErrorList(ref List<ISecurityCenterIPCServiceCallback> errorList, ISecurityCenterIPCServiceCallback callback)
        {
            if (errorList == null)
            {
                errorList = new List<ISecurityCenterIPCServiceCallback>();
            }

            errorList.Add(callback);
        }

        /// <summary>
        /// Called only from ReportStatus while _callbackSync is held. List.Remove drops only the
        /// first match per call. So a callback registered twice fails at both positions, appears
        /// twice in errorList, and both entries are removed.
        /// </summary>
        private void RemoveFaultyCallbacks(List<ISecurityCenterIPCServiceCallback> errorList)
        {
            // get rid of any callback which resulted in an exception being thrown
            if (errorList != null)
            {
                foreach (var errorItem in errorList)
                {
                    _callbackList.Remove(errorItem);
                }
            }
        }

    }
}
