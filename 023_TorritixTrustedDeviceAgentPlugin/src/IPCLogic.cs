/*
 * Answers requests from a CoreWCF IPC service by forwarding them to agent plugins that are looked
 * up by GUID, and sends status reports back to registered clients. The constructor builds two GUID
 * allow-lists, and Initialize resolves the plugin references the request methods use, so it must
 * run before those methods are called. Until then the plugin fields are null and each method takes
 * its not-found path. Client callback channels live in a list shared with the constructor's caller
 * and guarded by _callbackSync: RegisterForStatusNotification adds to it, and ReportStatus sends
 * to each entry and drops any that throw. Telemetry replies carry each plugin item as an indented
 * JSON string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using DaldeLix.Interfaces;
using Torritix.TrustedDevice.Agent.Plugin.BIOS.Interfaces;
using Torritix.TrustedDevice.Agent.Plugin.ImageCapture.Interfaces;
using Torritix.TrustedDevice.Agent.Plugin.ImageStore.Interfaces;
using Torritix.TrustedDevice.Agent.Plugin.SSDataPublisher.Interfaces;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.DataObjects;
using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.IPC;
using Torritix.TrustedDevice.Sel.Interfaces;
using Newtonsoft.Json;

namespace Torritix.TrustedDevice.Agent.Plugin.IPCServer
{
    public class IPCLogic
    {
        private readonly IAgent _agent;
        private readonly ILogHelper _logHelper;

        /// <summary>
        /// These fields stay null until Initialize runs, and stay null afterwards if the agent has
        /// no plugin for the GUID.
        /// </summary>
        private IBiosManager _biosPlugin;
        private IBiosImageCapture _biosImageCapturePlugin;
        private IImageStoreFactory _biosImageStorePlugin;
        private IEventQueueController _eventQueueController;
        private IEndpointDataPlugin _endpointPlugin;
        private ISSDataPublisherPlugin _securityScorePublisherPlugin;
        private ITelemetryConsumerPlugin _telemetryConsumerPlugin;

        /// <summary>
        /// Filled once in the constructor and only read afterwards. PerformPrimaryAction and
        /// IsPrimaryActionCompleted check this list, while GetLastStatus and
        /// ResendQueuedNotifications check the push list.
        /// </summary>
        private List<Guid> _allowedPrimaryActionList;
        private List<Guid> _allowedPushNotificationList;

        private readonly Guid _biosGuid = new Guid("4345CBAD-0910-48C1-B822-901A809A5590");
        private readonly Guid _biosEventCaptureGuid = new Guid("C7BD74F0-52B2-4DD4-9356-A893A2700BE3");
        private readonly Guid _ioaGuid = new Guid("88A0FEC3-7260-4F4E-B8FD-867B0EFBE09B");
        private readonly Guid _securityScorePublisherGuid = new Guid("D2BD5C2D-3869-4EB7-8723-9E17DFD6A79C");
        private readonly Guid _meVerificationPluginGuid = new Guid("CB18BDDF-94DD-44E1-84CB-69912CBBC9A3");
        private readonly Guid _cveVerificationPluginGuid = new Guid("9C1A8B38-CDC9-45B6-807E-F5DFFB719308");
        private readonly Guid _kernelMsgLogGuid = new Guid("A154F288-3C15-4706-97F0-4473ECAA5C46");
        private readonly Guid _telemetryGuid = new Guid("C62CD838-D49C-445C-AAE0-94B64AB5BA53");
        private readonly Guid _siemIntegrationPluginGuid = new Guid("A920586F-A0E2-40A6-A254-B8E17F65A560");
        private readonly Guid _scvPluginGuid = new Guid("7178FB8E-2667-4A00-B16F-FB7A5F5C1937");

        /// <summary>
        /// The caller's list instance is kept and changed in place, so anything else holding it
        /// sees registrations and removals. Every read or change here happens under _callbackSync.
        /// </summary>
        private readonly List<ISecurityCenterIPCServiceCallback> _callbackList;
        private readonly object _callbackSync = new object();

        public IPCLogic(IAgent agent, ILogHelper logHelper, List<ISecurityCenterIPCServiceCallback> callbackList)
        {
            _agent = agent ?? throw new ArgumentNullException(nameof(agent));
            _logHelper = logHelper ?? throw new ArgumentNullException(nameof(logHelper));
            _callbackList = callbackList ?? throw new ArgumentNullException(nameof(callbackList));

            PopulateAllowedPrimaryActionList();
            PopulateAllowedPushNotificationList();
        }

        public void Initialize()
        {
            // These are direct casts: a missing plugin gives null, but a plugin found under the
            // GUID that does not implement the interface throws InvalidCastException.
            _biosPlugin = (IBiosManager)_agent.FindPluginByGuid(_biosGuid);
            _biosImageCapturePlugin = (IBiosImageCapture)_agent.FindPluginByGuid(new Guid("58864B0B-F455-40A1-B71F-209FC8346C0E"));
            _biosImageStorePlugin = (IImageStoreFactory)_agent.FindPluginByGuid(new Guid("2D802626-B862-4FC1-BBDC-AC495FA9FCAA"));
            _eventQueueController = (IEventQueueController)_agent.FindPluginByGuid(new Guid("B0A297AC-0063-4BA0-97BA-1BBE9BBBE283"));
            _endpointPlugin = (IEndpointDataPlugin)_agent.FindPluginByGuid(new Guid("4B85556D-23AE-4F93-BA48-9EB59182040A"));
            _securityScorePublisherPlugin = (ISSDataPublisherPlugin)_agent.FindPluginByGuid(_securityScorePublisherGuid);
            _telemetryConsumerPlugin = (ITelemetryConsumerPlugin)_agent.FindPluginByGuid(_telemetryGuid);
        }

        /// <summary>
        /// The lock is held while every callback runs, so a slow client also delays
        /// RegisterForStatusNotification and other reports.
        /// </summary>
        public void ReportStatus(Guid pluginGuid, IpcStatusEventArgs ipcStatus)
        {
            if (ipcStatus == null)
            {
                throw new ArgumentNullException(nameof(ipcStatus));
            }

            // Failed callbacks are collected here and removed only after the loop, because
            // removing from _callbackList while it is being enumerated would make the foreach
            // throw. The list stays null when nothing fails.
            List<ISecurityCenterIPCServiceCallback> errorList = null;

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
                        UpdateErrorList(ref errorList, callback);
                    }
                    catch (CoreWCF.CommunicationObjectAbortedException)
                    {
                        _logHelper.LogTrace("Failed to report plugin status since the callback has been aborted");
                        UpdateErrorList(ref errorList, callback);
                    }
                    catch (Exception ex)
                    {
                        _logHelper.LogException(ex);
                        UpdateErrorList(ref errorList, callback);
                    }
                }
                // This runs inside the same lock, so no registration can interleave between
                // sending and removing.
                RemoveFaultyCallbacks(errorList);
            }
        }

        public EventLogCountResult GetEventLogCount()
        {
            EventLogCountResult eventLogCountResult = new EventLogCountResult();

            // A name is set only on threads that have none, so a name the thread already has is
            // kept.
            if (string.IsNullOrEmpty(Thread.CurrentThread.Name))
            {
                Thread.CurrentThread.Name = "WCF Pipe";
            }

            _logHelper.LogDebug("GetEventLogCount has been called.");

            // If the event queue plugin is missing, the result goes back with EventLogCount at its
            // default value and only an error is logged.
            if (_eventQueueController != null)
            {
                eventLogCountResult.EventLogCount = (ulong)_eventQueueController.GetEventLogCount();
            }
            else
            {
                _logHelper.LogError("GetEventLogCount Event Log plugin was not found!");
            }

            _logHelper.LogDebug("GetEventLogCount returning.");

            return eventLogCountResult;
        }

        public BiosResult ProcessBios(ProcessBiosParameters args)
        {
            if (args == null)
            {
                throw new ArgumentNullException(nameof(args));
            }

            // The return code starts at 6 and stays 6 when any of the three plugins is missing.
            // Only the config check below sets the different code 2.
            BiosResult result = new BiosResult
            {
                ReturnCode = 6
            };

            if (string.IsNullOrEmpty(Thread.CurrentThread.Name))
            {
                Thread.CurrentThread.Name = "WCF Pipe";
            }

            _logHelper.LogDebug("ProcessBios has been called.");

            var config = new BiosAgentConfig
            {
                Headless = true,
                NonceString = args.NonceString,
            };

            // The checks run in this order, so only the first missing plugin is logged and the
            // BIOS plugin is never called with a null capture or store plugin.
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
            else if (config.Validate())
            {
                var bResult = _biosPlugin.ProcessBios(config, args.CommandParseResult, _biosImageCapturePlugin, _biosImageStorePlugin);

                // A null result from the BIOS plugin gives code 6, start address 0, no path or
                // URL, and CapturedImageIsNew false.
                result.ReturnCode = bResult?.ReturnCode ?? 6;
                result.BiosStartAddress = bResult?.BiosStartAddress ?? 0;
                result.CapturedImageFilePath = bResult?.CapturedImageFilePath;
                result.CapturedImageIsNew = bResult?.CapturedImageIsNew ?? false;
                result.ApiUrl = bResult?.ApiUrl;
            }
            else
            {
                _logHelper.LogError("ProcessBios BiosAgentConfig was invalid!");
                result.ReturnCode = 2;
            }

            _logHelper.LogDebug("ProcessBios returning.");

            return result;
        }

        /// <summary>
        /// The arguments are not checked here and go to the capture plugin unchanged, so null
        /// handling is up to that plugin.
        /// </summary>
        public CaptureImageResult CaptureImage(CaptureImageParameters args)
        {
            CaptureImageResult result = null;

            if (string.IsNullOrEmpty(Thread.CurrentThread.Name))
            {
                Thread.CurrentThread.Name = "WCF Pipe";
            }

            _logHelper.LogDebug("CaptureImage has been called.");

            if (_biosImageCapturePlugin != null)
            {
                // The plugin's result is returned as is, which may include null.
                result = _biosImageCapturePlugin.CaptureImage(args);
            }
            else
            {
                _logHelper.LogError("CaptureImage BIOS Image Capture plugin was not found!");

                result = new CaptureImageResult()
                {
                    ReturnCode = Constants.ImageCaptureReturnCodes.FailedToComplete,
                };
            }

            _logHelper.LogDebug("CaptureImage returning.");

            return result;
        }

        public TelemetryDataResult GetTelemetryData(TelemetryDataParameters args)
        {

            // This line is written to handle null args because it runs before the null check
            // below.
            _logHelper.LogDebug("GetTelemetryData has been called " + (args == null ? "NULL args" : args.ContentType.ToString()) + ".");

            // The result is filled in first so every early exit has defaults. With null args it
            // returns FailedToComplete, DataSource BootIntegrity and the first component.
            TelemetryDataResult result = new TelemetryDataResult
            {
                ReturnCode = TelemetryResultReturn.FailedToComplete,
                DataSource = args?.DataSource ?? TelemetryDataSource.BootIntegrity,
                Component = args?.Component ?? Torritix.TrustedDevice.Common.Enums.SecurityScoreComponent.FirstComponent
            };

            if (string.IsNullOrEmpty(Thread.CurrentThread.Name))
            {
                Thread.CurrentThread.Name = "WCF Pipe";
            }

            if (args == null)
            {
                _logHelper.LogDebug("GetStandardTelemetry returning due to invalid arguments.");
                return result;
            }

            // A ContentType other than Standard or SecurityScore matches no case, so the prefilled
            // FailedToComplete result is returned.
            switch (args.ContentType)
            {
                case TelemetryContentType.Standard:
                    result = GetStandardTelemetry(args);
                    break;

                case TelemetryContentType.SecurityScore:
                    result = GetSecurityScoreData(args);
                    break;
            }

            _logHelper.LogDebug("GetTelemetryData returning.");

            return result;
        }

        public PrimaryActionStatus PerformPrimaryAction(Guid pluginGuid)
        {
            _logHelper.LogDebug("PerformPrimaryAction has been called.");

            PrimaryActionStatus status = null;

            // A GUID outside the allow-list leaves status null and falls through to the "Unknown
            // plugin" reply, without looking the plugin up.
            if (_allowedPrimaryActionList.Contains(pluginGuid))
            {
                _logHelper.LogInfo($"Performing the primary action for plugin {pluginGuid}");

                var primaryAction = GetPrimaryAction(pluginGuid);
                if (primaryAction != null)
                {
                    // If the action sets a null status, the null check below also turns it into
                    // "Unknown plugin". "Missing plugin" appears only when the GUID is allowed but
                    // no primary action is found.
                    primaryAction.PerformPrimaryAction(out PrimaryActionStatus responseStatus);
                    status = responseStatus;
                }
                else
                {
                    status = new PrimaryActionStatus()
                    {
                        MessageType = PrimaryActionStatusType.Unknown,
                        Message = $"Missing plugin {pluginGuid}"
                    };
                }
            }

            if (status == null)
            {
                _logHelper.LogError($"Unknown plugin {pluginGuid} when trying to perform primary action");
                status = new PrimaryActionStatus()
                {
                    MessageType = PrimaryActionStatusType.Unknown,
                    Message = $"Unknown plugin {pluginGuid}"
                };
            }

            _logHelper.LogDebug("PerformPrimaryAction returning.");

            return status;
        }

        /// <summary>
        /// Registers the calling client's callback channel. There is no duplicate check, so a
        /// client that registers twice is stored twice and gets each report twice.
        /// </summary>
        public bool RegisterForStatusNotification()
        {
            // Current is null when this is called outside a service operation, and then nothing is
            // registered.
            var currentContext = CoreWCF.OperationContext.Current;
            if (currentContext == null)
            {
                _logHelper.LogError("Failed to get current context during registration for status notification");
                return false;
            }

            var callback = currentContext.GetCallbackChannel<ISecurityCenterIPCServiceCallback>();
            if (callback == null)
            {
                _logHelper.LogError("Failed to add callback for status notification");
                return false;
            }

            _logHelper.LogInfo("Adding callback for status notification");
            lock (_callbackSync)
            {
                _callbackList.Add(callback);
            }

            return true;
        }

        public PrimaryActionStatus GetLastStatus(Guid pluginGuid)
        {
            _logHelper.LogDebug("GetLastStatus has been called.");

            PrimaryActionStatus status = null;

            // This uses the push-notification list, which also accepts _kernelMsgLogGuid and
            // _telemetryGuid. Those two GUIDs can get a last status here but are refused by
            // PerformPrimaryAction.
            if (_allowedPushNotificationList.Contains(pluginGuid))
            {
                _logHelper.LogInfo($"Retrieving last status for plugin {pluginGuid}");

                var primaryAction = GetPrimaryAction(pluginGuid);
                // A missing plugin, a missing primary action or a null status from GetStatus all
                // lead to the "Unknown plugin" reply below.
                status = primaryAction?.GetStatus();
            }

            if (status == null)
            {
                _logHelper.LogError($"Unknown plugin {pluginGuid} when trying to retrieve last status");
                status = new PrimaryActionStatus()
                {
                    MessageType = PrimaryActionStatusType.Unknown,
                    Message = $"Unknown plugin {pluginGuid}"
                };
            }

            _logHelper.LogDebug("GetLastStatus returning.");

            return status;
        }

        public void ResendQueuedNotifications(Guid pluginGuid)
        {
            _logHelper.LogDebug("ResendQueuedNotifications has been called.");

            if (_allowedPushNotificationList.Contains(pluginGuid))
            {
                _logHelper.LogInfo($"Requesting to resend queued notifications for {pluginGuid}");

                var primaryAction = GetPrimaryAction(pluginGuid);
                // An allowed GUID whose plugin or primary action is missing is skipped quietly
                // here, apart from the error GetPrimaryAction logs.
                primaryAction?.ResendQueuedNotifications();
            }
            else
            {
                _logHelper.LogError($"Unknown plugin {pluginGuid} when trying to request resend of queued notifications");
            }

            _logHelper.LogDebug("ResendQueuedNotifications returning.");
        }

        /// <summary>
        /// Returns null in three cases: the GUID is not allowed, the plugin is missing, or it has
        /// no primary action. Callers cannot tell these cases apart.
        /// </summary>
        public bool? IsPrimaryActionCompleted(Guid pluginGuid)
        {
            _logHelper.LogDebug("IsPrimaryActionCompleted has been called.");

            bool? retVal = null;

            if (_allowedPrimaryActionList.Contains(pluginGuid))
            {
                _logHelper.LogInfo($"NamedPipeIPCServer - Retrieving completed status for plugin {pluginGuid}");
                var primaryAction = GetPrimaryAction(pluginGuid);
                retVal = primaryAction?.IsPrimaryActionCompleted();
            }
            else
            {
                retVal = null;
                _logHelper.LogError($"Unknown plugin {pluginGuid} when trying to retrieve completed status");
            }

            _logHelper.LogDebug("IsPrimaryActionCompleted returning.");

            return retVal;
        }

        /// <summary>
        /// Without the telemetry consumer plugin, a new default PlatinumConfiguration is returned
        /// instead of null.
        /// </summary>
        public PlatinumConfiguration GetPlatinumConfiguration()
        {
            PlatinumConfiguration result;
            if (_telemetryConsumerPlugin != null)
            {
                result = _telemetryConsumerPlugin.GetPlatinumConfiguration();
            }
            else
            {
                result = new PlatinumConfiguration();
                _logHelper.LogError("GetPlatinumConfiguration Telemetry Consumer plugin was not found!");
            }

            return result;
        }

        /// <summary>
        /// Eight GUIDs are listed here. The push list below holds the same eight plus
        /// _kernelMsgLogGuid and _telemetryGuid.
        /// </summary>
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
                _kernelMsgLogGuid,
                _telemetryGuid,
                _scvPluginGuid
            };
        }

        /// <summary>
        /// Only the Bios and Endpoint sources have providers. Any other source, or one whose plugin
        /// is missing, returns NoContentAvailble. Component is always set to the first component,
        /// because standard telemetry is not split by component.
        /// </summary>
        private TelemetryDataResult GetStandardTelemetry(TelemetryDataParameters args)
        {
            _logHelper.LogDebug("GetStandardTelemetry has been called.");

            var result = new TelemetryDataResult
            {
                ReturnCode = TelemetryResultReturn.FailedToComplete,
                DataSource = args.DataSource,
                Component = Torritix.TrustedDevice.Common.Enums.SecurityScoreComponent.FirstComponent
            };

            ITelemetryDataProvider dataProvider = null;
            // The default case sets NoContentAvailble, but dataProvider stays null, so the else
            // branch below also logs an error and sets the same code again.
            switch (args.DataSource)
            {
                case Torritix.TrustedDevice.IPC.TelemetryDataSource.Bios:
                    dataProvider = _biosPlugin;
                    break;

                case TelemetryDataSource.Endpoint:
                    dataProvider = _endpointPlugin;
                    break;

                default:
                    result.ReturnCode = TelemetryResultReturn.NoContentAvailble;
                    break;
            }

            if (dataProvider != null)
            {
                var list = dataProvider.GetTelemetryData();
                // An empty list still returns Success, with Data left unset rather than set to an
                // empty sequence.
                if (list.Any())
                {
                    // Select is lazy, so each item is turned into JSON only when Data is
                    // enumerated, for example when the reply is sent. The provider's list is
                    // enumerated once by Any and again at that point.
                    result.Data = list.Select(item => JsonConvert.SerializeObject(item, Formatting.Indented));
                }

                result.ReturnCode = TelemetryResultReturn.Success;
            }
            else
            {
                _logHelper.LogError($"GetStandardTelemetry {args.DataSource} plugin was not found!");
                result.ReturnCode = TelemetryResultReturn.NoContentAvailble;
            }

            _logHelper.LogDebug("GetStandardTelemetry returning.");

            return result;
        }

        /// <summary>
        /// Same pattern as GetStandardTelemetry, but the data comes from the security score
        /// publisher, filtered by the requested component.
        /// </summary>
        private TelemetryDataResult GetSecurityScoreData(TelemetryDataParameters args)
        {
            _logHelper.LogDebug("GetSecurityScoreData has been called.");

            var result = new TelemetryDataResult
            {
                ReturnCode = TelemetryResultReturn.FailedToComplete,
                DataSource = TelemetryDataSource.BootIntegrity, // dummy default value.
                Component = args.Component
            };

            if (_securityScorePublisherPlugin != null)
            {
                var list = _securityScorePublisherPlugin.GetComponentData(args.Component);
                if (list.Any())
                {
                    result.Data = list.Select(item => JsonConvert.SerializeObject(item, Formatting.Indented));
                }

                result.ReturnCode = TelemetryResultReturn.Success;
            }
            else
            {
                _logHelper.LogError("GetSecurityScoreData Security Score Publisher plugin was not found!");
                result.ReturnCode = TelemetryResultReturn.NoContentAvailble;
            }

            _logHelper.LogDebug("GetSecurityScoreData returning.");

            return result;
        }

        /// <summary>
        /// Returns null when the plugin is missing. It can also return null when the plugin has no
        /// primary action, and every caller checks for null. The direct cast throws if the found
        /// plugin is not an ITrustedDevicePluginBase.
        /// </summary>
        private IPrimaryAction GetPrimaryAction(Guid pluginGuid)
        {
            var plugin = (ITrustedDevicePluginBase)_agent.FindPluginByGuid(pluginGuid);
            if (plugin == null)
            {
                _logHelper.LogError($"Unable to locate plugin {pluginGuid}");
                return null;
            }
            else
            {
                return plugin.PrimaryAction;
            }
        }

        /// <summary>
        /// errorList is passed by ref so that the first failure creates the list and the caller's
        /// variable then points to it.
        /// </summary>
        private static void UpdateErrorList(ref List<ISecurityCenterIPCServiceCallback> errorList,
            ISecurityCenterIPCServiceCallback callback)
        {
            if (errorList == null)
            {
                errorList = new List<ISecurityCenterIPCServiceCallback>();
            }
            errorList.Add(callback);
        }

        /// <summary>
        /// Must be called with _callbackSync held, as ReportStatus does, since it changes the
        /// shared list.
        /// </summary>
        private void RemoveFaultyCallbacks(List<ISecurityCenterIPCServiceCallback> errorList)
        {
            if (errorList != null)
            {
                foreach (var callback in errorList)
                {
                    // List.Remove removes only the first equal entry. A callback registered twice
                    // fails on both entries, so it appears twice in errorList and both copies are
                    // removed.
                    _callbackList.Remove(callback);
                }
            }
        }
    }
}
