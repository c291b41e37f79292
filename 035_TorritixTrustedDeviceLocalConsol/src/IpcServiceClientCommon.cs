using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.Helpers;
using Torritix.TrustedDevice.IPC.Service.Client.ServiceReference;
using Torritix.TrustedDevice.Sel.Consumer.EventQueueElements;
using Torritix.TrustedDevice.Sel.Interfaces;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;

namespace Torritix.TrustedDevice.LocalConsole.Common
{
    /// <summary>
    /// Client that provides access to the IPC service.
    /// </summary>
    public sealed class IpcServiceClientCommon : IIpcServiceClientCommon, ISecurityCenterIPCService, ISecurityCenterIPCServiceCallback, IDisposable
    {
        #region Client setup

        private readonly NetNamedPipeBinding _namedPipeBinding;
        private readonly EndpointAddress _endpointAddress;
        private static ILogHelper _logHelper;
        private readonly List<IClientChannel> _channelList;
        private DuplexChannelFactory<ISecurityCenterIPCService> _duplexChannelFactory;

        private static IIpcServiceClientCommon ipcServiceInstance = null;
        private readonly List<Type> _ipcExceptionsToRetry;

        /// <summary>
        /// Constructor is private to force the caller to use GetServiceClientInstance
        /// </summary>
        private IpcServiceClientCommon()
        {
            _namedPipeBinding     = new NetNamedPipeBinding();
            // This pipe name is used when the process is not running as SYSTEM. It must match the
            // name the service listens on.
            _endpointAddress      = new EndpointAddress("net.pipe://localhost/SecurityCenterIPCService");
            // Only these exception types are handed to Retry.OnExceptions as retryable. Any other
            // exception from an IPC call reaches the caller.
            _ipcExceptionsToRetry = new List<Type>() { typeof(TimeoutException), typeof(CommunicationException) };
            _channelList          = new List<IClientChannel>();

            System.Security.Principal.WindowsIdentity identity = System.Security.Principal.WindowsIdentity.GetCurrent(false);

            _logHelper?.LogDebug("Started setting up the local console client");
            _logHelper?.LogDebug($"GetCurrent.IsSystem returning {identity.IsSystem}");

            // A SYSTEM process talks to the ".System" pipe with transport security that encrypts
            // and signs. Other identities keep the binding defaults and the plain pipe name set
            // above.
            if (System.Security.Principal.WindowsIdentity.GetCurrent().IsSystem)
            {
                _namedPipeBinding.Security.Mode = NetNamedPipeSecurityMode.Transport;
                _namedPipeBinding.Security.Transport.ProtectionLevel = System.Net.Security.ProtectionLevel.EncryptAndSign;
                _namedPipeBinding.Security.Transport.ProtectionLevel = System.Net.Security.ProtectionLevel.EncryptAndSign;
                _endpointAddress = new EndpointAddress("net.pipe://localhost/SecurityCenterIPCService.System");
            }

            if (_logHelper != null)
            {
                _logHelper.LogDebug("Client setup complete");
            }
        }

        /// <summary>
        /// This method is the only way to obtain an instance of this class. It enforces single instance.
        /// All API users must use this method to get an instance to this service proxy.
        /// </summary>
        public static IIpcServiceClientCommon GetServiceClientInstance(ILogHelper logHelper)
        {
            // The shared log helper is replaced on every call, even when the instance already
            // exists, so the last caller's helper is used by all callers. It is set before the
            // constructor runs, so the constructor's log calls use it.
            _logHelper = logHelper;
            // Once UseMock has stored a non-null object, this check returns that object and no
            // real client is built.
            if (ipcServiceInstance == null)
            {
                ipcServiceInstance = new IpcServiceClientCommon();
            }

            return ipcServiceInstance;
        }
         
        /// <summary>
        /// For unit tests only. Replaces the singleton implementation with a mock object.
        /// </summary>
        /// <param name="mockObject">Should be an instance of a mock object, not null</param>
        public static void UseMock(IIpcServiceClientCommon mockObject)
        {
            // Replaces the shared instance for every later GetServiceClientInstance and Instance
            // call. The log helper is left unchanged.
            ipcServiceInstance = mockObject;
        }
         
        /// <summary>
        /// Gets the existing client instance, or null if the client has not been initialized.
        /// </summary>
        public static IIpcServiceClientCommon Instance
        {
            get
            {
                // Returns the mock if UseMock has been called. Otherwise it is null until
                // GetServiceClientInstance runs.
                return ipcServiceInstance;
            }
        }

        /// <summary>
        /// Sets or gets the retry interval to be used for IPC calls.
        /// </summary>
        public TimeSpan IpcRetryInterval { get; set; }

        /// <summary>
        /// Sets or gets the timeout to be used for IPC calls.
        /// </summary>
        public TimeSpan IpcRetryTimeout { get; set; }

        #endregion Client setup

        /// <summary>
        /// Notification event for the client to process service notifications
        /// </summary>
        public event EventHandler<IpcStatus> StatusNotification;

        /// <summary>
        /// Wrapper for calling GetEventLogCount IPC method.
        /// 
        /// Purpose:     Method to get the event log count number, this will indicate that the service 
        ///              is up and running.
        /// </summary>        
        /// <returns>Event count reslt data</returns>
        public EventLogCountResult GetEventLogCount()
        {
            // Each attempt opens its own pipe channel. A TimeoutException or
            // CommunicationException causes a retry with the interval and timeout set on this
            // client.
            return Retry.OnExceptions(TryGetEventLogCount, IpcRetryInterval, IpcRetryTimeout, _ipcExceptionsToRetry);
        }

        /// <summary>
        /// Wrapper for calling CaptureImage IPC method.
        /// </summary>
        /// <param name="args">CaptureImage Argument Parameters</param>
        /// <returns>CaptureImageResult data</returns>
        public CaptureImageResult CaptureImage(CaptureImageParameters args)
        {
            return Retry.OnExceptions(() => { return TryCaptureImage(args); }, IpcRetryInterval, IpcRetryTimeout, _ipcExceptionsToRetry);
        }

        /// <summary>
        /// Wrapper for calling GetTelemetryData IPC method.
        /// </summary>
        /// <param name="args">GetTelemetryData Argument Parameters</param>
        /// <returns>TelemetryData result data</returns>
        public TelemetryDataResult GetTelemetryData(TelemetryDataParameters args)
        {
            return Retry.OnExceptions(() => { return TryGetTelemetryData(args); }, IpcRetryInterval, IpcRetryTimeout, _ipcExceptionsToRetry);
        }

        /// <summary>
        /// Wrapper for calling PerformPrimaryAction IPC method.
        /// </summary>
        /// <param name="pluginGuid">Guid of the plugin</param>
        /// <returns>an IpcStatus object indicating success or failure of the action</returns>
        public IpcStatus PerformPrimaryAction(Guid pluginGuid)
        {
            return Retry.OnExceptions(() => { return TryPerformPrimaryAction(pluginGuid); }, IpcRetryInterval, IpcRetryTimeout, _ipcExceptionsToRetry);
        }

        /// <summary>
        /// Wrapper for calling RegisterForStatusNotification IPC method.
        /// </summary>
        /// <returns>True on success, false on failure.</returns>
        public bool RegisterForStatusNotification()
        {
            // A failed attempt has already added a channel to the list before the retry opens
            // another.
            return Retry.OnExceptions(TryRegisterForStatusNotification, IpcRetryInterval, IpcRetryTimeout, _ipcExceptionsToRetry);
        }

        /// <summary>
        /// Wrapper for calling GetLastStatus IPC method.
        /// </summary>
        /// <param name="pluginGuid">Plugin for which to get the status</param>
        /// <returns>Last recorded notification</returns>
        public IpcStatus GetLastStatus(Guid pluginGuid)
        {
            return Retry.OnExceptions(() => { return TryGetLastStatus(pluginGuid); }, IpcRetryInterval, IpcRetryTimeout, _ipcExceptionsToRetry);
        }

        /// <summary>
        /// Wrapper for calling ResendQueuedNotifications IPC method.
        /// </summary>
        /// <param name="pluginGuid">Plugin for which to resend the notification</param>
        public void ResendQueuedNotifications(Guid pluginGuid)
        {
            // The service sends no result back; success means no exception escaped the retries.
            Retry.OnExceptions(() => { TryResendQueuedNotifications(pluginGuid); }, IpcRetryInterval, IpcRetryTimeout, _ipcExceptionsToRetry);
        }

        /// <summary>
        /// Private method that provides the impelementation of IPC - allowing for re-tries on exceptions.
        /// </summary>
        private EventLogCountResult TryGetEventLogCount()
        {
            _logHelper.LogDebug("Sending GetEventLogCount request to service");
            // Each call builds its own factory and channel and closes both afterwards. If the call
            // throws, the using block disposes the factory, and a retry starts again with a new
            // factory.
            using (DuplexChannelFactory<ISecurityCenterIPCService> pipeFactory = new DuplexChannelFactory<ISecurityCenterIPCService>(new InstanceContext(this),
                                                                                                                                      _namedPipeBinding,
                                                                                                                                      _endpointAddress))
            {
                if (pipeFactory.Credentials != null)
                {
                    // This lets the service impersonate the caller's Windows identity while
                    // handling the request.
                    pipeFactory.Credentials.Windows.AllowedImpersonationLevel = System.Security.Principal.TokenImpersonationLevel.Impersonation;
                }

                ISecurityCenterIPCService pipeProxy = pipeFactory.CreateChannel();

                EventLogCountResult retVal = pipeProxy.GetEventLogCount();

                ((IClientChannel)pipeProxy).Close();
                pipeFactory.Close();

                return retVal;
            }
        }

        /// <summary>
        /// Private method that provides the impelementation of IPC - allowing for re-tries on exceptions.
        /// </summary>
        private CaptureImageResult TryCaptureImage(CaptureImageParameters args)
        {
            _logHelper?.LogDebug("Sending CaptureImage request to service");
            using (DuplexChannelFactory<ISecurityCenterIPCService> pipeFactory = new DuplexChannelFactory<ISecurityCenterIPCService>(new InstanceContext(this),
                                                                                                                                      _namedPipeBinding,
                                                                                                                                      _endpointAddress))
            {
                if (pipeFactory.Credentials != null)
                {
                    pipeFactory.Credentials.Windows.AllowedImpersonationLevel = System.Security.Principal.TokenImpersonationLevel.Impersonation;
                }

                ISecurityCenterIPCService pipeProxy = pipeFactory.CreateChannel();

                CaptureImageResult retVal = pipeProxy.CaptureImage(args);

                ((IClientChannel)pipeProxy).Close();
                pipeFactory.Close();

                return retVal;
            }
        }

        /// <summary>
        /// Opens a new channel for each attempt, like the other retried calls.
        /// </summary>
        private TelemetryDataResult TryGetTelemetryData(TelemetryDataParameters args)
        {
            _logHelper?.LogDebug($"Sending GetTelemetryData request {args.DataSource} to service");
            using (DuplexChannelFactory<ISecurityCenterIPCService> pipeFactory = new DuplexChannelFactory<ISecurityCenterIPCService>(new InstanceContext(this),
                                                                                                                                      _namedPipeBinding,
                                                                                                                                      _endpointAddress))
            {
                if (pipeFactory.Credentials != null)
                {
                    pipeFactory.Credentials.Windows.AllowedImpersonationLevel = System.Security.Principal.TokenImpersonationLevel.Impersonation;
                }

                ISecurityCenterIPCService pipeProxy = pipeFactory.CreateChannel();
                TelemetryDataResult retVal = pipeProxy.GetTelemetryData(args);

                ((IClientChannel)pipeProxy).Close();
                pipeFactory.Close();

                // Only whether the result is null is logged, never its contents.
                _logHelper?.LogDebug($"Done sending GetTelemetryData request to service, retval=" + ((retVal == null) ? "retVal IS NULL" : "retVal IS NOT NULL"));

                return retVal;
            }
        }

        /// <summary>
        /// Private method that provides the impelementation of IPC - allowing for re-tries on exceptions
        /// </summary>
        private IpcStatus TryPerformPrimaryAction(Guid pluginGuid)
        {
            _logHelper.LogTrace($"Sending PerformPrimaryAction request to service for {pluginGuid}");
            using (DuplexChannelFactory<ISecurityCenterIPCService> pipeFactory = new DuplexChannelFactory<ISecurityCenterIPCService>(new InstanceContext(this),
                                                                                                                                      _namedPipeBinding,
                                                                                                                                      _endpointAddress))
            {
                if (pipeFactory.Credentials != null)
                {
                    pipeFactory.Credentials.Windows.AllowedImpersonationLevel = System.Security.Principal.TokenImpersonationLevel.Impersonation;
                }

                ISecurityCenterIPCService pipeProxy = pipeFactory.CreateChannel();
                IpcStatus retVal = pipeProxy.PerformPrimaryAction(pluginGuid);

                ((IClientChannel)pipeProxy).Close();
                pipeFactory.Close();

                return retVal;
            }
        }

        /// <summary>
        /// Private method that provides the impelementation of IPC - allowing for re-tries on exceptions.
        /// </summary>
        private bool TryRegisterForStatusNotification()
        {
            _logHelper.LogTrace("Sending RegisterForStatusNotification request to service");
            // Registration keeps one long-lived factory and leaves its channels open, so the
            // service can keep calling ReportStatus on this instance. Dispose closes them. After
            // Dispose, the next registration builds a new factory.
            if (_duplexChannelFactory == null)
            {
                _duplexChannelFactory = new DuplexChannelFactory<ISecurityCenterIPCService>(new InstanceContext(this),
                                                                                                _namedPipeBinding,
                                                                                                _endpointAddress);
                if (_duplexChannelFactory.Credentials != null)
                {
                    _duplexChannelFactory.Credentials.Windows.AllowedImpersonationLevel = System.Security.Principal.TokenImpersonationLevel.Impersonation;
                }
            }

            // Each registration, including each retry attempt, opens one more channel.
            ISecurityCenterIPCService wcfCallback = _duplexChannelFactory.CreateChannel();
            // The channel is stored before the call, so a channel whose registration throws is
            // still closed by Dispose.
            _channelList.Add(wcfCallback as IClientChannel);
            return wcfCallback.RegisterForStatusNotification();
        }

        /// <summary>
        /// Private method that provides the impelementation of IPC - allowing for re-tries on exceptions.
        /// </summary>
        private IpcStatus TryGetLastStatus(Guid pluginGuid)
        {
            _logHelper.LogTrace($"Sending GetLastStatus request to service for {pluginGuid}");
            using (DuplexChannelFactory<ISecurityCenterIPCService> pipeFactory = new DuplexChannelFactory<ISecurityCenterIPCService>(new InstanceContext(this),
                                                                                                                                      _namedPipeBinding,
                                                                                                                                      _endpointAddress))
            {
                if (pipeFactory.Credentials != null)
                {
                    pipeFactory.Credentials.Windows.AllowedImpersonationLevel = System.Security.Principal.TokenImpersonationLevel.Impersonation;
                }
                ISecurityCenterIPCService pipeProxy = pipeFactory.CreateChannel();

                IpcStatus retVal = pipeProxy.GetLastStatus(pluginGuid);

                ((IClientChannel)pipeProxy).Close();
                pipeFactory.Close();

                return retVal;
            }
        }

        /// <summary>
        /// Private method that provides the impelementation of IPC - allowing for re-tries on exceptions.
        /// </summary>
        private void TryResendQueuedNotifications(Guid pluginGuid)
        {
            _logHelper.LogTrace($"Sending ResendQueuedNotifications request to service for {pluginGuid}");
            using (DuplexChannelFactory<ISecurityCenterIPCService> pipeFactory = new DuplexChannelFactory<ISecurityCenterIPCService>(new InstanceContext(this),
                                                                                                                                      _namedPipeBinding,
                                                                                                                                      _endpointAddress))
            {
                if (pipeFactory.Credentials != null)
                {
                    pipeFactory.Credentials.Windows.AllowedImpersonationLevel = System.Security.Principal.TokenImpersonationLevel.Impersonation;
                }
                ISecurityCenterIPCService pipeProxy = pipeFactory.CreateChannel();

                pipeProxy.ResendQueuedNotifications(pluginGuid);

                ((IClientChannel)pipeProxy).Close();
                pipeFactory.Close();
            }
        }

        /// <summary>
        /// This operation is the callback the server calls to send notifications to this client.  It is implemented by the client.
        /// </summary>
        /// <param name="pluginGuid">Guid of the plugin with a notification</param>
        /// <param name="ipcStatus">Notification object</param>
        public void ReportStatus(Guid pluginGuid, IpcStatus ipcStatus)
        {
            // A null status is logged and then rejected by ProcessNotifications with
            // ArgumentNullException.
            _logHelper.LogInfo($"Received status notification for plugin {pluginGuid}, original notification = {ipcStatus?.OriginalNotification}");
            ProcessNotifications(pluginGuid, ipcStatus);
        }

        /// <summary>
        /// Private method that provides the impelementation of IPC - allowing for re-tries on exceptions.
        /// </summary>
        private PlatinumConfiguration TryGetPlatinumConfiguration()
        {
            _logHelper.LogTrace("Sending GetPlatinumConfiguration request to service");
            using (DuplexChannelFactory<ISecurityCenterIPCService> pipeFactory = new DuplexChannelFactory<ISecurityCenterIPCService>(new InstanceContext(this),
                                                                                                                                      _namedPipeBinding,
                                                                                                                                      _endpointAddress))
            {
                if (pipeFactory.Credentials != null)
                {
                    pipeFactory.Credentials.Windows.AllowedImpersonationLevel = System.Security.Principal.TokenImpersonationLevel.Impersonation;
                }

                ISecurityCenterIPCService pipeProxy = pipeFactory.CreateChannel();

                // Reached only through GetPlatinumConfiguration, which retries it.
                PlatinumConfiguration retVal = pipeProxy.GetPlatinumConfiguration();

                ((IClientChannel)pipeProxy).Close();
                pipeFactory.Close();

                return retVal;
            }
        }

        /// <summary>
        /// Returns the log helper used by this client
        /// </summary>
        public ILogHelper GetLogHelper()
        {
            return _logHelper;
        }

        /// <summary>
        /// Gets the result of GetPlatinumConfiguration
        /// </summary>
        public PlatinumConfiguration GetPlatinumConfiguration()
        {
            return Retry.OnExceptions(TryGetPlatinumConfiguration, IpcRetryInterval, IpcRetryTimeout, _ipcExceptionsToRetry);
        }

        /// <summary>
        /// Invokes the callback of client's status notification
        /// </summary>
        /// <param name="pluginGuid">Plugin for which to resend the notification</param>
        /// <param name="ipcStatus">Status object</param>
        public void ProcessNotifications(Guid pluginGuid, IpcStatus ipcStatus)
        {
            // Checked before logging, because the log line reads members of ipcStatus.
            if (ipcStatus == null)
            {
                throw new ArgumentNullException(nameof(ipcStatus));
            }

            _logHelper?.LogDebug($"Status notification for {pluginGuid}, Type={ipcStatus.MessageType}, Message={ipcStatus.Message}, JsonData={ipcStatus.JsonData}");
            // Create a temporary variable for the event handler that will not change when we check for null.
            EventHandler<IpcStatus> localEvent = StatusNotification;
            // The sender passed to handlers is the boxed plugin Guid, not this client, so handlers
            // cast sender to Guid.
            localEvent?.Invoke(pluginGuid, ipcStatus);
        }

        /// <summary>
        /// Performs all captures, resending capture command for any file not captured.
        /// </summary>
        /// <param name="reportCapturedImage">Delegate to invoke to report capture image result</param>
        /// <returns>Result code of last performed CaptureImage command</returns>
         public CaptureImageResult PerformImageCapture(Action<CaptureImageResult> reportCapturedImage)
         {
             if (reportCapturedImage == null)
             {
                throw new ArgumentNullException(nameof(reportCapturedImage));
             }
             try
             {
                // Capture always starts from image index 0.
                CaptureImageParameters captureImageParameters   = new CaptureImageParameters { IndexOfImageToCapture = 0 };
                CaptureImageResult     captureImageResult       = null;
                bool                   capturingInProgress      = false;

                do
                {
                    // Reset on every pass, so only the Success branch can extend the loop.
                    capturingInProgress = false;

                    // A null reply is treated as CommandFailed. That code, like any other unlisted
                    // return code, ends the loop and is returned unchanged.
                    captureImageResult = CaptureImage(captureImageParameters) ?? new CaptureImageResult() { ReturnCode = ImageCaptureReturns.CommandFailed };

                    switch (captureImageResult.ReturnCode)
                    {
                        case ImageCaptureReturns.Success:
                            // Capturing continues only while the service reports a next index
                            // strictly greater than the one requested. A repeated or lower index
                            // ends the loop. For example, responses with next indexes 1, 2, 2 lead
                            // to requests for 0, 1 and 2, and the third response stops the loop.
                            capturingInProgress                       = captureImageResult.IndexOfNextImageToCapture > captureImageParameters.IndexOfImageToCapture;
                            captureImageParameters.IndexOfImageToCapture = captureImageResult.IndexOfNextImageToCapture;
                            // Only results that carry a non-blank file path reach the callback. A
                            // Success result without a path still advances the index.
                            if (!string.IsNullOrWhiteSpace(captureImageResult.CapturedImageFilePath))
                            {
                                reportCapturedImage(captureImageResult);
                            }
                            break;
                        case ImageCaptureReturns.UserCancelled:
                            if (captureImageParameters.IndexOfImageToCapture > 0)
                            {
                                // A cancel after at least one image has been taken is reported as
                                // Success, so a partial capture still counts. A cancel on the
                                // first request (index 0) stays UserCancelled.
                                captureImageResult.ReturnCode = ImageCaptureReturns.Success;
                            }
                            break;
                    }
                } while (capturingInProgress);
                return captureImageResult;
             }
             catch (Exception ex)
             {
                _logHelper?.LogException("Caught unhandled exception while performing image capture", ex);
                return new CaptureImageResult() { ReturnCode = ImageCaptureReturns.CommandFailed };
             }
         }

        /// <summary>
        /// Gets the event subscription.
        /// </summary>
        /// <returns>The subscription.</returns>
        public Dictionary<Guid, string> GetQueueSubscription()
        {
            var retVal = new Dictionary<Guid, string>();
            try
            {
                // The controller is fetched with the current shared log helper.
                EventQueueController eqc = EventQueueController.GetCurrent(_logHelper);

                List<ISubscriberEventQueue> queueList = eqc.ListSubscriptions();
                if (queueList != null)
                {
                    // ToDictionary throws on a duplicate QueueId. The catch below then leaves the
                    // result as the empty dictionary.
                    retVal = queueList.ToDictionary(key => key.QueueId, val => val.LogName);
                }
            }
            catch (Exception e)
            {
                _logHelper?.LogException("Caught unhandled exception while obtaining the event subscription", e);
            }

            // The result is empty, never null, when there are no subscriptions or when listing
            // fails.
            return retVal;
        }

        /// <summary>
        /// Finds the event data with the specified QUID and source.
        /// </summary>
        /// <param name="qID">Q UID.</param>
        /// <param name="source">Source.</param>
        /// <returns>The event data.</returns>
        public IEnumerable<IEventData> FindEvent(Guid qID, string source)
        {
            _logHelper?.LogDebug($"{nameof(FindEvent)} - Retrieving events for queue ID {qID} and source '{source}'");

            IEnumerable<IEventData> retVal = new List<IEventData>();
            IConsumerEventQueue     readQueue = null;
            try
            {
                // Unlike the other queue methods, a failure to open the queue is logged and
                // rethrown.
                readQueue = EventQueueController.GetCurrent(_logHelper).OpenQueue(qID) as IConsumerEventQueue;
            }
            catch (FileNotFoundException ex)
            {
                _logHelper?.LogException($"Caught File Not Found exception while opening queue {qID}", ex);
                throw;
            }
            catch (Exception e)
            {
                _logHelper?.LogException($"Caught unhandled exception while opening queue {qID}", e);
                throw;
            }

            // If the opened queue is not an IConsumerEventQueue, the cast yields null and an empty
            // list is returned.
            if (readQueue != null)
            {
                try
                {
                    // The levels combine into one threshold (Information): events of that level or
                    // a more severe one are returned.
                    retVal = readQueue.Fetch(source, SeverityLevel.Information | SeverityLevel.Warning | SeverityLevel.Fatal);
                }
                catch (Exception e)
                {
                    _logHelper?.LogException($"Caught unhandled exception while obtaining the event data from queue {qID} and source {source}", e);
                    throw;
                }
            }

            // Count() enumerates the fetched sequence here, before it is returned.
            _logHelper?.LogDebug($"{nameof(FindEvent)} - Acquired {retVal.Count()} events");
            return retVal;
        }

        /// <summary>
        /// Eliminetes the events.
        /// </summary>
        /// <param name="qID">Q UID.</param>
        public void ClearEvents(Guid qID)
        {
            // Failures are only logged, so the caller cannot tell whether the reader was reset.
            try
            {
                EventQueueController.GetCurrent(_logHelper).ResetEventReader(qID);
            }
            catch (Exception e)
            {
                _logHelper?.LogException("Caught unhandled exception while obtaining the event data", e);
            }
        }

        /// <summary>
        /// Standard dispose pattern follows
        /// </summary>
        /// <param name="disposing"></param>
        private void Dispose(bool disposing) // caller can set false
        {
            // Dispose(false) releases nothing. Only the registration channels and factory are
            // owned here; per-call factories are closed inside their own methods.
            if (disposing)
            {
                if (_channelList.Count > 0)
                {
                    foreach (IClientChannel channel in _channelList)
                    {
                        // Null entries, such as those from a failed cast in registration, are
                        // skipped.
                        if (channel?.State == CommunicationState.Faulted)
                        {
                            channel.Abort();
                        }
                        else
                        {
                            channel?.Close();
                        }
                    }

                    _channelList.Clear();
                }

                _duplexChannelFactory?.Close();
                // Cleared so a later registration creates a fresh factory instead of reusing a
                // closed one.
                _duplexChannelFactory = null;
            }
        }
        
        /// <summary>
        /// IDisposable.Dispose
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Take yourself off the Finalization queue to prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// This call is not wrapped in Retry.OnExceptions, so a timeout or communication error
        /// reaches the caller on the first failure.
        /// </summary>
        public bool? IsPrimaryActionCompleted(Guid pluginGuid)
        {
            _logHelper.LogTrace("Requesting the status of primary action");
            // Follows the same open, call and close sequence as the retried methods, with a new
            // factory for each call.
            using (DuplexChannelFactory<ISecurityCenterIPCService> pipeFactory = new DuplexChannelFactory<ISecurityCenterIPCService>(new InstanceContext(this),
                                                                                                                                      _namedPipeBinding,
                                                                                                                                      _endpointAddress))
            {
                if (pipeFactory.Credentials != null)
                {
                    pipeFactory.Credentials.Windows.AllowedImpersonationLevel = System.Security.Principal.TokenImpersonationLevel.Impersonation;
                }

                ISecurityCenterIPCService pipeProxy = pipeFactory.CreateChannel();

                bool? retVal = pipeProxy.IsPrimaryActionCompleted(pluginGuid);

                ((IClientChannel)pipeProxy).Close();
                pipeFactory.Close();

                return retVal;
            }
        }
    }
}
