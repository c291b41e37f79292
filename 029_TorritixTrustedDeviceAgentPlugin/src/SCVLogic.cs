/*
 * Runs secured component verification for the plugin, publishes the outcome to a data source and
 * records it in the Windows event log. A call to PerformSecuredComponentVerification gathers raw
 * measurements, processes them and builds a CSR through the component inspector. It then hands the
 * result to the device registration action and reads the HTTP status from the REST provider's
 * response error. From that status and the verification value in the response payload, it chooses
 * a VerificationResult and writes an event log entry, plus a JSON result file for OK responses
 * that carry a value. Once an OK response without a verification value or a 204 response arrives,
 * an instance-level flag makes every later call on this instance skip measurement and report
 * NotPerformedUnsupported.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Net;
using System.Net.NetworkInformation;
using DaldeLix.Plugin.DeviceManager.Interfaces;
using Torritix.Scv.Measurement.Interfaces;
using Torritix.TrustedDevice.Agent.Plugin.SecuredComponentVerification.Data;
using Torritix.TrustedDevice.Agent.Plugin.SecuredComponentVerification.Interfaces;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.DataObjects;
using Torritix.TrustedDevice.Common.Enums;
using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.Common.PathIntegrityControl;
using Torritix.TrustedDevice.Common.ProducerConsumer;
using Newtonsoft.Json;

namespace Torritix.TrustedDevice.Agent.Plugin.SecuredComponentVerification
{
    /// <inheritdoc cref="IScvLogic"/>
    public class ScvLogic : IScvLogic, IDisposable
    {
        /// <summary>
        /// All collaborators are required; the constructor rejects null for each injected
        /// dependency with ArgumentNullException.
        /// </summary>
        private readonly ILogHelper _logHelper;
        private readonly IDataProvider _dataProvider;
        private readonly IDataCollector _dataCollector;
        private readonly IDeviceRegistrationRestProvider _restProvider;
        private readonly IPrimaryActionDeviceRegistration _primaryAction;
        private readonly IComponentInspector _componentInspector;
        private readonly IWindowsEventLogger _windowsEventLogger;
        private readonly ISystemInformation _systemInformation;

        // For SCV results file
        private readonly WriteJsonBlobResult _writeJsonBlobResult;
        private readonly IPathIntegrityImplementationObject _pathIntegrityImplementationObject;
        /// <summary>
        /// This plugin's unique Guid
        /// </summary>
        private Guid PluginGuid;

        /// <summary>
        /// the SCV data source dealing with SCV data
        /// </summary>
        private readonly ScvDataSource _scvDataSource;

        /// <summary>
        /// indicates if SCV is not being supported
        /// </summary>
        private bool UnsupportedPlatformReceived = false;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="logHelper">the log helper</param>
        /// <param name="dataProvider">the data provider for this plugin</param>
        /// <param name="dataCollector">the data collector for this plugin</param>
        /// <param name="restProvider">the rest provider for device registration</param>
        /// <param name="primaryAction">the primary action class for this plugin</param>
        /// <param name="componentInspector">the component inspector for measurement gathering</param>
        /// <param name="systemInformationFactory">factory to create system information object</param>
        /// <param name="windowsEventLogger">event logger for windows</param>
        /// <param name="pluginGuid">This plugin's unique Guid</param>
        public ScvLogic(
            ILogHelper logHelper,
            IDataProvider dataProvider,
            IDataCollector dataCollector,
            IDeviceRegistrationRestProvider restProvider,
            IPrimaryActionDeviceRegistration primaryAction,
            IComponentInspector componentInspector,
            ISystemInformationFactory systemInformationFactory,
            IWindowsEventLogger windowsEventLogger,
            Guid pluginGuid)
        {
            _logHelper = logHelper ?? throw new ArgumentNullException(nameof(logHelper));
            _dataProvider = dataProvider ?? throw new ArgumentNullException(nameof(dataProvider));
            _dataCollector = dataCollector ?? throw new ArgumentNullException(nameof(dataCollector));
            _restProvider = restProvider ?? throw new ArgumentNullException(nameof(restProvider));
            _primaryAction = primaryAction ?? throw new ArgumentNullException(nameof(primaryAction));
            _componentInspector = componentInspector ?? throw new ArgumentNullException(nameof(componentInspector));
            // The factory is used once here; the created system information supplies the service
            // tag that BuildLogMessage puts into every event log entry.
            _systemInformation = (systemInformationFactory ?? throw new ArgumentNullException(nameof(systemInformationFactory))).Create();
            _windowsEventLogger = windowsEventLogger ?? throw new ArgumentNullException(nameof(windowsEventLogger));

            // The data source shares this class's log helper and receives each verification result
            // through UpdateResult followed by NotifyDataAvailable.
            _scvDataSource = new ScvDataSource(logHelper);

            // for SCV results file
            if (_pathIntegrityImplementationObject == null)
            {
                // The path integrity object is handed to the JSON blob writer below, so it must be
                // assigned before that writer is constructed.
                _pathIntegrityImplementationObject = new PathIntegrityImplementationObject();
            }
            if (_writeJsonBlobResult == null)
            {
                _writeJsonBlobResult = new WriteJsonBlobResult(logHelper, _pathIntegrityImplementationObject);
            }

            // The GUID is passed as a string to WriteJsonResult each time a result file is
            // written.
            PluginGuid = pluginGuid;
        }

        /// <summary>
        /// Finalizer for the SCV Logic class
        /// </summary>
        ~ScvLogic()
        {
            // Finalization passes false so only the disposed flag is touched; Dispose() suppresses
            // this finalizer after running Dispose(true).
            Dispose(false);
        }

        /// <inheritdoc/>
        public void InitializeCore()
        {
            // The provider is registered with the collector and then given the SCV source, which
            // links published results into the collector's data flow.
            _dataCollector.AddProvider(_dataProvider);
            _dataProvider.AddSource(_scvDataSource);
        }

        /// <inheritdoc/>
        public void StopCore()
        {
            // Teardown detaches the provider from the collector first and then removes the source
            // from the provider.
            _dataCollector.RemoveProvider(_dataProvider);
            _dataProvider.RemoveSource(_scvDataSource);
        }

        /// <inheritdoc/>
        public void SetPolicy(IScvPolicy policy)
        { /* there is no policy in this version */ }

        /// <summary>
        /// Performs the secured component verification procedure
        /// </summary>
        /// <returns>SCV data object with result</returns>
        private IScvDataInfo InternalPerformSecuredComponentVerification()
        {
            // These locals are assigned inside the try block but used after it, which is possible
            // only because the catch block rethrows.
            IDictionary<string, string> scvMeasurements;
            MeasuredComponents scvResult;
            string resultCsr;

            try
            {
                _logHelper.LogInfo($"Retrieving the SCV measurements");
                // Get raw measurements on the system
                scvMeasurements = _componentInspector.GetRawMeasurements();
                // Send raw measurements to the SCV library to be processed
                scvResult = _componentInspector.ProcessRawMeasurements(scvMeasurements);
                // The CSR is generated from the processed result, so the three inspector calls
                // must run in this order.
                resultCsr = _componentInspector.GenerateCsr(scvResult);
            }
            catch (Exception ex)
            {
                // The failure is logged here and then rethrown, so the caller's catch block logs
                // it again and returns null.
                _logHelper.LogException("InternalPerformSecuredComponentVerification - Error collecting device measurements", ex);
                throw;
            }

            // Newtonsoft serializes the processed components into the ScvResult string; the raw
            // dictionary is stored unchanged beside it.
            string resultAsJson = JsonConvert.SerializeObject(scvResult);
            // CollectionTimeUTC is stamped after all three inspector calls complete, and
            // WriteSCVEventLog later uses it as the event timestamp.
            ScvDataInfo scvDataInfo = new ScvDataInfo
            {
                RawMeasurements = scvMeasurements,
                ScvResult = resultAsJson,
                ScvCsr = resultCsr,
                EncryptedPassport = string.Empty,
                CollectionTimeUTC = DateTime.UtcNow,
            };

            return scvDataInfo;
        }

        /// <summary>
        /// Determines result of SCV validation
        /// </summary>
        /// <param name="statusCode">The HTTP status code of SCV validation</param>
        /// <param name="scvResult">The SCV validation result</param>
        /// <returns>the verification result</returns>
        private VerificationResult GetVerificationResult(HttpStatusCode statusCode, IScvDataInfo scvResult)
        {
            // The three status checks come before any payload check, so for example a 404 yields
            // NotPerformedNoDll even when the payload has a value. Any other status, including 200
            // or 410, falls through to the payload checks.
            if (statusCode == HttpStatusCode.NotFound)
            {
                return VerificationResult.NotPerformedNoDll;
            }
            if (statusCode == HttpStatusCode.InternalServerError)
            {
                return VerificationResult.NotPerformedError;
            }

            if (statusCode == HttpStatusCode.NoContent)
            {
                return VerificationResult.NotPerformedUnsupported;
            }

            // With a status not matched above, a missing response, payload or verification value
            // maps to NotPerformedUnsupported.
            if (scvResult?.ScvMeasurementsResponse?.Payload?.VerificationResult == null)
            {
                return VerificationResult.NotPerformedUnsupported;
            }

            // Only 1 maps to Trusted and only 0 to Untrusted; a value such as 2 under status 200
            // reaches the final NotPerformedUnknown return.
            if (scvResult?.ScvMeasurementsResponse?.Payload?.VerificationResult == 1)
            {
                return VerificationResult.Trusted;
            }

            if (scvResult?.ScvMeasurementsResponse?.Payload?.VerificationResult == 0)
            {
                return VerificationResult.Untrusted;
            }

            // else
            return VerificationResult.NotPerformedUnknown;
        }

        /// <inheritdoc/>
        public IScvDataInfo PerformSecuredComponentVerification(bool registerAgain = false)
        {
            _logHelper.LogDebug("PerformSecuredComponentVerification - (begin)");

            IScvDataInfo scvResult = null;

            try
            {
                // The flag is set further down in this method and is never cleared in this class,
                // so after one unsupported response every later call takes the else branch.
                if (!UnsupportedPlatformReceived)
                {
                    scvResult = InternalPerformSecuredComponentVerification();

                    // The result and the inspector are passed in an object array; the
                    // ResponseError and ScvMeasurementsResponse values read afterwards are
                    // examined only after this call returns.
                    _primaryAction.PerformDeviceRegistrationAction(_restProvider, new object[] { scvResult, _componentInspector },
                                                                   false, DeviceValidations.None);

                    // Status codes, including OK, are read from ResponseError here, so this whole
                    // classification runs only when ResponseError is non-null.
                    if (_restProvider != null && _restProvider.ResponseError != null)
                    {
                        HttpStatusCode statusCode = _restProvider.ResponseError.StatusCode;
                        // This dereferences scvResult without a null check, which relies on
                        // InternalPerformSecuredComponentVerification either returning an object
                        // or throwing.
                        scvResult.VerificationResultCode = GetVerificationResult(statusCode, scvResult);
                        WriteSCVEventLog(scvResult, statusCode);

                        // An OK response with no verification value sets the skip flag, as does a
                        // 204 response below; GetVerificationResult maps both to
                        // NotPerformedUnsupported.
                        if (statusCode == HttpStatusCode.OK && (scvResult == null || scvResult.ScvMeasurementsResponse == null || scvResult.ScvMeasurementsResponse.Payload == null || scvResult.ScvMeasurementsResponse.Payload.VerificationResult == null))
                        {
                            _logHelper.LogInfo("Skipping SCV processing for boot session due to missing registration flags");
                            UnsupportedPlatformReceived = true;
                        }
                        if (statusCode == HttpStatusCode.NoContent)
                        {
                            _logHelper.LogInfo("Skipping SCV processing for boot session due to missing entitlement");
                            UnsupportedPlatformReceived = true;
                        }
                    }
                    else
                    {
                        // In this path no VerificationResultCode is assigned, and the result is
                        // still published to the data source below.
                        _logHelper.LogError($"Error writing out Windows Event Log due to missing rest provider or response error (restprovider {_restProvider != null})");
                    }

                    // The result is pushed into the data source and consumers are notified in both
                    // branches, including the skipped case.
                    _scvDataSource.UpdateResult(scvResult);
                    _scvDataSource.NotifyDataAvailable();
                }
                else
                {
                    // A fresh object carries only the unsupported code: no measurements, CSR or
                    // collection time are gathered on this path.
                    scvResult = new ScvDataInfo()
                    {
                        VerificationResultCode = VerificationResult.NotPerformedUnsupported
                    };
                    _scvDataSource.UpdateResult(scvResult);
                    _scvDataSource.NotifyDataAvailable();
                    _logHelper.LogVerbose("Skipped Secured Component Verification processing due to previous unsupported response");
                }

            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so the method returns null if measurement
                // failed, or the partly filled result if a later step threw.
                _logHelper.LogException("PerformSecuredComponentVerification - Error handling Passport", ex);
            }

            _logHelper.LogDebug("PerformSecuredComponentVerification - (end)");
            return scvResult;
        }

        private void WriteSCVEventLog(IScvDataInfo scvResult, HttpStatusCode statusCode)
        {
            // If no result object is supplied, the event timestamp falls back to the current UTC
            // time.
            string resultMessage = string.Empty;
            DateTime timestamp = DateTime.UtcNow;

            if (scvResult != null)
            {
                timestamp = scvResult.CollectionTimeUTC;
            }

            if (_windowsEventLogger != null)
            {
                // Only a verification value of 1 is written under SCVPass; 0 and any other value
                // are written under SCVNotPerformedError, the null case under SCVNotPerformedUnsupported.
                EventId eventType = EventId.SCVPass;

                // The outcome depends on both the status code and the payload value, as the nested
                // switch below shows.
                switch (statusCode)
                {
                    case HttpStatusCode.OK:
                        switch (scvResult?.ScvMeasurementsResponse?.Payload?.VerificationResult)
                        {
                            case 1:
                                _logHelper.LogInfo("Writing Windows Event Log entry for SCV pass");
                                // The JSON file is written before JsonResultFilePath is read, so
                                // the path appended after the separator refers to the file just
                                // written.
                                _writeJsonBlobResult.WriteJsonResult(Resources.SCVLogText, scvResult?.ScvMeasurementsResponse.ToIndentedString(), PluginGuid.ToString());
                                resultMessage = Resources.SCVSuccess + "\n\n--------------\n" + _writeJsonBlobResult.JsonResultFilePath;
                                break;
                            case 0:
                                _logHelper.LogInfo("Writing Windows Event Log entry for SCV failure");
                                _writeJsonBlobResult.WriteJsonResult(Resources.SCVLogText, scvResult?.ScvMeasurementsResponse.ToIndentedString(), PluginGuid.ToString());
                                resultMessage = Resources.SCVFailure + "\n\n--------------\n" + _writeJsonBlobResult.JsonResultFilePath;
                                eventType = EventId.SCVNotPerformedError;
                                break;
                            // A null value here covers a missing response or payload as well as a
                            // missing verification value, because of the null-conditional chain.
                            case null:
                                _logHelper.LogInfo("Writing Windows Event Log entry for SCV not supported due to missing registration flags");
                                resultMessage = Resources.SCVErrorPrefix + Resources.UnsupportedPlatform;
                                eventType = EventId.SCVNotPerformedUnsupported;
                                break;
                            default:
                                _logHelper.LogInfo($"Writing Windows Event Log entry for SCV unknown state {scvResult?.ScvMeasurementsResponse?.Payload?.VerificationResult}");
                                // An unknown value still writes the response JSON file, just as
                                // the pass and fail cases do.
                                _writeJsonBlobResult.WriteJsonResult(Resources.SCVLogText, scvResult?.ScvMeasurementsResponse.ToIndentedString(), PluginGuid.ToString());
                                resultMessage = Resources.SCVUnknownError + "\n\n--------------\n" + _writeJsonBlobResult.JsonResultFilePath;
                                eventType = EventId.SCVNotPerformedError;
                                break;
                        }
                        break;
                    // handle DeviceRegistration not having proper policy with 204
                    case HttpStatusCode.NoContent:
                        _logHelper.LogInfo("Writing Windows Event Log entry for SCV not supported due to missing entitlement");
                        resultMessage = Resources.SCVErrorPrefix + Resources.UnsupportedPlatform;
                        eventType = EventId.SCVNotPerformedUnsupported;
                        break;
                    // Status 410 returns without writing an event log entry or a result file.
                    case HttpStatusCode.Gone:
                        return;
                    default:
                        _logHelper.LogInfo("Writing Windows Event Log entry for SCV unexpected error");
                        resultMessage = Resources.SCVErrorPrefix + Resources.SCVUnknownError;
                        eventType = EventId.SCVNotPerformedError;

                        // This branch writes its entry and also logs the message as an error, then
                        // returns so the shared write below does not run a second time.
                        _windowsEventLogger.WriteEventLog(EventLogSource.PresAgent, eventType, _logHelper, null, BuildLogMessage(_systemInformation.ServiceTag, timestamp, resultMessage));
                        _logHelper.LogError($"{resultMessage}");
                        return;

                }
                // The OK and 204 cases reach this single write with the event type and message
                // chosen above.
                _windowsEventLogger.WriteEventLog(EventLogSource.PresAgent, eventType, _logHelper, null, BuildLogMessage(_systemInformation.ServiceTag, timestamp, resultMessage));
            }
            else
            {
                // The numeric flag in this message reports whether the REST provider is non-null,
                // not whether the event logger is.
                _logHelper.LogError($"Error writing out Windows Event Log due to missing event logger or missing response error ({(_restProvider != null ? 1 : 0)})");
            }
        }

        /// <summary>
        /// Build message for logging
        /// </summary>
        /// <param name="serviceTag">service tag of local system</param>
        /// <param name="timeStamp">the time of the measurement</param>
        /// <param name="result">verification result of measurement</param>
        /// <returns></returns>
        private static string BuildLogMessage(string serviceTag, DateTime timeStamp, string result)
        {
            // The resource template receives the service tag, the time and the result text as
            // arguments 0, 1 and 2. The time is formatted on a 12-hour clock with invariant
            // culture, so 14:05 renders as 02:05 PM, without conversion or a zone marker.
            return string.Format(CultureInfo.InvariantCulture, Resources.SCVLogMessage, serviceTag, timeStamp.ToString("MM/dd/yyyy hh:mm tt", CultureInfo.InvariantCulture), result);
        }

        #region IDisposable Support

        /// <summary>
        /// The flag is set on the first Dispose call, whether from Dispose() or the finalizer.
        /// </summary>
        private bool _disposedValue = false;        // To detect redundant calls

        /// <summary>
        /// Disposes the object as per the disposing param given
        /// </summary>
        /// <param name="disposing">decides whether to dispose object or not</param>
        protected virtual void Dispose(bool disposing)
        {
            // Repeated calls find the flag already set and do nothing.
            if (!_disposedValue)
            {
                _disposedValue = true;
            }
        }

        /// <summary>
        /// Public Facing Dispose Interface
        /// </summary>
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            // After an explicit Dispose the finalizer is suppressed, so Dispose(false) does not
            // run later for this instance.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
