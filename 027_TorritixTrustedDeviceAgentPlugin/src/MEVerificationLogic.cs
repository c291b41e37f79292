namespace Torritix.TrustedDevice.Agent.Plugin.MEVerification
{
    using System;
    using System.Globalization;
    using System.Net;
    using System.Threading;
    using Torritix.TrustedDevice.Agent.Plugin.MEVerification.Data;
    using Torritix.TrustedDevice.Agent.Plugin.MEVerification.Interfaces;
    using Torritix.TrustedDevice.Common;
    using Torritix.TrustedDevice.Common.DataObjects;
    using Torritix.TrustedDevice.Common.Enums;
    using Torritix.TrustedDevice.Common.Helpers;
    using Torritix.TrustedDevice.Common.Interfaces;
    using Torritix.TrustedDevice.Common.PathIntegrityControl;
    using Torritix.TrustedDevice.Common.ProducerConsumer;

    /// <summary>
    /// Class that implements the core logic of Intel ME Verification
    /// </summary>
    public partial class MEVerificationLogic : IMEVerificationLogic
    {
        /// <summary>
        /// Log Helper
        /// </summary>
        private readonly ILogHelper _logHelper;

        /// <summary>
        /// Local reference to the DataProvider object for this plugin.
        /// </summary>
        private readonly IDataProvider _dataProvider;

        /// <summary>
        /// Data Collector object used to publish data to the DataAggregator plugin.
        /// </summary>
        private readonly IDataCollector _dataCollector;

        /// <summary>
        /// Local reference to the Intel ME Server Plugin.
        /// </summary>
        private readonly IMEServerPlugin _meServerPlugin;

        /// <summary>
        /// Local reference to the Intel ME driver Plugin.
        /// </summary>
        private readonly IMEDriverPlugin _meDriverPlugin;

        /// <summary>
        /// Local reference to the Win Event Logger object to log the verification results to the Windows Event logs
        /// </summary>
        private readonly IWindowsEventLogger _windowsEventLogger;

        /// <summary>
        /// Local reference to get the System Information.
        /// </summary>
        private readonly ISystemInformation _systemInformation;

        /// <summary>
        /// PrimaryActionNetworkRetry Object for network retry
        /// </summary>
        private readonly IPrimaryActionNetworkRetry _primaryActionNetworkRetry;

        /// <summary>
        /// Stop event token to indicate this process should stop.
        /// </summary>
        private readonly CancellationToken _cancellationToken;

        // Writes the validation response as a JSON file under the path integrity policy
        private readonly WriteJsonBlobResult _writeJsonBlobResult;

        /// <summary>
        /// Provide the interface capability for checking read and write path integrity
        /// </summary>
        private readonly IPathIntegrityImplementationObject _pathIntegrityImplementationObject;

        /// <summary>
        /// Plugin Guid
        /// </summary>
        private Guid PluginGuid;

        /// <summary>
        /// Me Verification Plugin DataSource
        /// </summary>
        private readonly MEVerificationDataSource _meVerificationDataSource;

        /// <summary>
        /// Initializes a new instance of the <see cref="MEVerificationLogic"/> class.
        /// </summary>
        /// <param name="logHelper">Log Helper</param>
        /// <param name="dataProvider">The plugin's data provider</param>
        /// <param name="dataCollector">The data collector object for publishing data</param>
        /// <param name="meServerPlugin">The Intel ME Server plugin</param>
        /// <param name="meDriverPlugin">Me Driver Plugin</param>
        /// <param name="systemInformationFactory">System Information Factory</param>
        /// <param name="windowsEventLogger">Win Event Logger</param>
        /// <param name="primaryActionNetworkRetry">Primary Action with Network Retry</param>
        /// <param name="policy">The current policy</param>
        /// <param name="cancellationToken">the cancellation token</param>
        /// <param name="pluginGuid">Me Verification Plugin Guid</param>
        public MEVerificationLogic(
            ILogHelper logHelper,
            IDataProvider dataProvider,
            IDataCollector dataCollector,
            IMEServerPlugin meServerPlugin,
            IMEDriverPlugin meDriverPlugin,
            ISystemInformationFactory systemInformationFactory,
            IWindowsEventLogger windowsEventLogger,
            IPrimaryActionNetworkRetry primaryActionNetworkRetry,
            Policy.MEVerificationPolicy policy,
            CancellationToken cancellationToken,
            Guid pluginGuid)
        {
            // Every dependency is checked here so that a missing one fails at construction rather
            // than later on the worker thread during a verification.
            _logHelper = logHelper ?? throw new ArgumentNullException(nameof(logHelper));
            _dataProvider = dataProvider ?? throw new ArgumentNullException(nameof(dataProvider));
            _dataCollector = dataCollector ?? throw new ArgumentNullException(nameof(dataCollector));
            _meServerPlugin = meServerPlugin ?? throw new ArgumentNullException(nameof(meServerPlugin));
            _meDriverPlugin = meDriverPlugin ?? throw new ArgumentNullException(nameof(meDriverPlugin));
            _primaryActionNetworkRetry = primaryActionNetworkRetry ?? throw new ArgumentNullException(nameof(primaryActionNetworkRetry));
            // The policy is checked for null but not stored; policy changes reach this class only
            // through UpdatePolicy, which forwards them to the network retry object.
            if (policy == null)
            {
                throw new ArgumentNullException(nameof(policy));
            }

            _cancellationToken = cancellationToken;
            // The factory is used once to build the system information object and is not kept.
            ISystemInformationFactory systemInformationFact = systemInformationFactory ?? throw new ArgumentNullException(nameof(systemInformationFactory));
            _systemInformation = systemInformationFact.Create();
            _windowsEventLogger = windowsEventLogger ?? throw new ArgumentNullException(nameof(windowsEventLogger));

            // The data source is owned by this instance; it is registered in InitializeCore and
            // removed in StopCore, and PerformMEVerification pushes results into it.
            _meVerificationDataSource = new MEVerificationDataSource(logHelper);

            // The field is readonly and has no initializer, so this test is always true and a new
            // path integrity object is always created here.
            if (_pathIntegrityImplementationObject == null)
            {
                _pathIntegrityImplementationObject = new PathIntegrityImplementationObject();
            }

            // This must come after the path integrity object is created, because the JSON writer
            // is built on top of it.
            if (_writeJsonBlobResult == null)
            {
                _writeJsonBlobResult = new WriteJsonBlobResult(logHelper, _pathIntegrityImplementationObject);
            }

            PluginGuid = pluginGuid;
        }

        /// <summary>
        /// Initializes the object.
        /// </summary>
        public void InitializeCore()
        {
            // The provider is added to the collector before the source is added to the provider;
            // StopCore undoes both steps in the same order.
            _dataCollector.AddProvider(_dataProvider);
            _dataProvider.AddSource(_meVerificationDataSource);
        }

        /// <summary>
        /// Prepares the object for termination.
        /// </summary>
        public void StopCore()
        {
            _dataCollector.RemoveProvider(_dataProvider);
            _dataProvider.RemoveSource(_meVerificationDataSource);
        }

        /// <summary>
        /// Performs the Intel ME Verification, logs the result to the database and returns the result object.
        /// </summary>
        /// <returns>Result of the Verification.</returns>
        public IMEVerificationResult PerformMEVerification()
        {
            // The result is stored in the data source before listeners are told that data is
            // available, so a consumer woken by the notification reads the new result.
            _logHelper.LogDebug("Performing Intel ME Verification");

            MEVerificationResult verificationResult = InternalPerformVerification();

            _logHelper.LogDebug("Final Intel ME Verification result: " + verificationResult.VerificationResult);

            // Every outcome is published, including Inconclusive and Error results.
            _meVerificationDataSource.UpdateResult(verificationResult);
            _meVerificationDataSource.NotifyDataAvailable();

            _logHelper.LogDebug("Intel ME Verification has completed");

            return verificationResult;
        }

        /// <summary>
        /// Provide the result class when cancellation has been set
        /// </summary>
        /// <returns>a result class to indicate the result</returns>
        private MEVerificationResult SetCancellationResult()
        {
            // A cancelled run is reported as Inconclusive with the local UTC time and no server
            // response, so it is never counted as a success or a failure.
            var timestamp = DateTime.UtcNow;
            _logHelper.LogDebug("InternalPerformVerification : Cancellation token has been set");
            return new MEVerificationResult(VerificationResult.Inconclusive, timestamp, null);
        }

        /// <summary>
        /// Send the request to the Intel ME service to be processed
        /// </summary>
        /// <param name="request">Already populated request to send</param>
        /// <returns>A Tuple (VerificationResult, ServerValidationResponse)</returns>
        private Tuple<MEVerificationResult, MEValidationResponse> AskServerToProcessValidationRequest(MEValidationRequest request)
        {
            // This local time is kept only when the server gives neither success nor the A04 code.
            // In the two handled cases the server's own UTC timestamp replaces it.
            var timestamp = DateTime.UtcNow;
            MEValidationResult ValidationResult = _meServerPlugin.RequestFirmwareValidation(request);
            // Every reply is passed to the retry handler, including successful ones. WebException
            // may be null here, so the handler decides whether a network retry is needed.
            _primaryActionNetworkRetry.HandleNetworkRetry(ValidationResult.WebException);

            if (ValidationResult.ValidationSucceeded)
            {
                var MyResultCode = VerificationResult.Success;
                timestamp = ValidationResult.ServerTimestampUTC;
                // The response object is returned twice, once inside the result and once on its
                // own, so callers can read it without unpacking the result.
                return new Tuple<MEVerificationResult, MEValidationResponse>(new MEVerificationResult(MyResultCode, timestamp, ValidationResult.Response), ValidationResult.Response);
            }
            else if (((int)ValidationResult.ServerResult) == (int)WinEvents.EventResultCode.MEServerA04)
            {
                var MyResultCode = VerificationResult.Error;
                timestamp = ValidationResult.ServerTimestampUTC;
                return new Tuple<MEVerificationResult, MEValidationResponse>(new MEVerificationResult(MyResultCode, timestamp, ValidationResult.Response), ValidationResult.Response);
            }
            else
            {
                // The tuple is never null, but the response inside it may be null when the server
                // did not answer. A verified answer that rejects the firmware is tampering.
                var resultCode = ValidationResult.ServerResult == VerificationResult.Success ? VerificationResult.TamperingDetected : ValidationResult.ServerResult;
                return new Tuple<MEVerificationResult, MEValidationResponse>(new MEVerificationResult(resultCode, timestamp, ValidationResult.Response), ValidationResult.Response);
            }
        }

        /// <summary>
        /// Uses the format string to format the data based on EventId and Result
        /// and passes the data to the hander to log the data as warning or error or info.
        /// </summary>
        /// <param name="eventId">Result code of the ME verificatin.</param>
        /// <param name="reasonStr">Verification Result string.</param>
        /// <returns>Verification result string.</returns>
        private string HandleLogging(EventId eventId, string reasonStr)
        {
            string reason = reasonStr;

            if (eventId == EventId.MEValidationError)
            {
                // The error prefix is added to every error reason except the plain failure text.
                // That text is logged and returned exactly as given.
                if (string.Compare(reason, Resources.MEVerificationFailure, StringComparison.Ordinal) != 0)
                {
                    reason = Resources.MEVErrorPrefix + reasonStr;
                }

                _logHelper.LogError(Resources.MEVerification + " " + reason);
            }
            else if (eventId == EventId.MEValidationWarn)
            {
                // Warnings always get the warning prefix. Any other event id is logged as info
                // with the reason unchanged.
                reason = Resources.MEVWarningPrefix + reasonStr;
                _logHelper.LogWarning(Resources.MEVerification + " " + reason);
            }
            else
            {
                _logHelper.LogInfo(Resources.MEVerification + " " + reason);
            }

            return reason;
        }

        /// <summary>
        /// Builds the formatted log messge.
        /// </summary>
        /// <param name="serviceTag">Service tag string.</param>
        /// <param name="timeStamp">Timestamp value.</param>
        /// <param name="result">Result code of the Verification.</param>
        /// <param name="validationResponse">Server response if any; default to null</param>
        /// <returns>Formatted string.</returns>
        private string BuildLogMessage(string serviceTag, DateTime timeStamp, string result, MEValidationResponse validationResponse = null)
        {
            if (validationResponse != null)
            {
                // Writing the JSON file is a side effect of building the message. It happens
                // before the path is read, so JsonResultFilePath points to the file just written.
                _writeJsonBlobResult.WriteJsonResult(Resources.MEVerification, validationResponse.ToIndentedString(), PluginGuid.ToString());
                string JsonDataFileLogEntry = "-----\n" + _writeJsonBlobResult.JsonResultFilePath;
                // The timestamp uses a fixed invariant 12-hour format. For example, 2:05 PM on 3
                // March is written as "03/03/2024 02:05 PM" whatever the system locale.
                return string.Format(CultureInfo.InvariantCulture, Resources.MEVLogMessageVerbose, serviceTag, timeStamp.ToString("MM/dd/yyyy hh:mm tt", CultureInfo.InvariantCulture), result, JsonDataFileLogEntry);
            }
            else
            {
                return string.Format(CultureInfo.InvariantCulture, Resources.MEVLogMessage, serviceTag, timeStamp.ToString("MM/dd/yyyy hh:mm tt", CultureInfo.InvariantCulture), result);
            }
        }

        /// <summary>
        /// Update the local policy with the new policy.
        /// </summary>
        /// <param name="meVerificationPolicy">The new policy.</param>
        public void UpdatePolicy(IMEVerificationPolicy meVerificationPolicy)
        {
            // Only the network retry object receives the new policy. This class keeps no copy of
            // the policy itself.
            _primaryActionNetworkRetry.UpdatePolicy(meVerificationPolicy);
        }
    }
}
