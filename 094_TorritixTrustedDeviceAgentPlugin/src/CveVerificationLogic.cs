/*
 * Runs one CVE check for the current machine and reports it three ways: to the text log, to the
 * Windows event log and to a data source that the data provider and collector read.
 * PerformCveVerification takes the result of InternalPerformVerification, writes the event log
 * entry and then pushes the result to the data source. ProcessGetBiosCveInformation wraps the call
 * to the BIOS server plugin and turns every outcome, including server errors keyed by HTTP status,
 * into a VerificationResult. InitializeCore must run before results can reach the collector, and
 * StopCore undoes it.
 */
using System.Threading;
using System;
using System.Globalization;
using System.Net;
using DaldeLix.Plugin.Communication.Interfaces;
using Torritix.TrustedDevice.Agent.Plugin.CveVerification.Data;
using Torritix.TrustedDevice.Agent.Plugin.CveVerification.Interfaces;
using Torritix.TrustedDevice.Agent.Plugin.CveVerification.Policy;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.DataObjects;
using Torritix.TrustedDevice.Common.Enums;
using Torritix.TrustedDevice.Common.Exceptions;
using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.Common.ProducerConsumer;
using Torritix.TrustedDevice.Common.PathIntegrityControl;

namespace Torritix.TrustedDevice.Agent.Plugin.CveVerification
{
    /// <summary>
    /// Class implementing Cve Verification Logic
    /// </summary>
    public partial class CveVerificationLogic : ICveVerificationLogic
    {
        #region Private members

        private readonly ILogHelper _logHelper;
        private readonly IDataProvider _dataProvider;
        private readonly IDataCollector _dataCollector;
        private readonly IBiosServerPlugin _biosServerPlugin;
        private readonly IWindowsEventLogger _windowsEventLogger;
        private readonly ISystemInformation _systemInformation;
        private readonly IPrimaryActionNetworkRetry _primaryActionNetworkRetry;
        private readonly CancellationToken _cancellationToken;
        /// <summary>
        /// Not readonly, but only set in the constructor; its string form is passed to
        /// WriteJsonResult whenever a server response is written out.
        /// </summary>
        private Guid PluginGuid;
        private readonly WriteJsonBlobResult _writeJsonBlobResult;
        /// <summary>
        /// One instance for the object's lifetime: the same object is registered, updated and
        /// unregistered, so replacing it would leave the registered source stale.
        /// </summary>
        private readonly CveVerificationDataSource _cveVerificationDataSource;
        private readonly IPathIntegrityImplementationObject _pathIntegrityImplementationObject;

        #endregion

        #region Construction

        /// <param name="logHelper">Log helper</param>
        /// <param name="dataProvider">Data provider</param>
        /// <param name="dataCollector">Data collector</param>
        /// <param name="biosServerPlugin">Bios server plugin</param>
        /// <param name="systemInformationFactory">System information factory</param>
        /// <param name="windowsEventLogger">Client events collector</param>
        /// <param name="primaryActionNetworkRetry">Primary action retry logic</param>
        /// <param name="policy">A Policy manager</param>
        /// <param name="pluginGuid">A plugin id</param>
        /// <param name="cancellationToken">Cancellation token</param>
        public CveVerificationLogic(ILogHelper logHelper, IDataProvider dataProvider, IDataCollector dataCollector, IBiosServerPlugin biosServerPlugin, ISystemInformationFactory systemInformationFactory, IWindowsEventLogger windowsEventLogger, IPrimaryActionNetworkRetry primaryActionNetworkRetry, CveVerificationPolicy policy, Guid pluginGuid, CancellationToken cancellationToken)
        {
            this._logHelper = logHelper ?? throw new ArgumentNullException("logHelper");
            this._dataProvider = dataProvider ?? throw new ArgumentNullException("dataProvider");
            this._dataCollector = dataCollector ?? throw new ArgumentNullException("dataCollector");
            this._biosServerPlugin = biosServerPlugin ?? throw new ArgumentNullException("biosServerPlugin");
            this._primaryActionNetworkRetry = primaryActionNetworkRetry ?? throw new ArgumentNullException("primaryActionNetworkRetry");
            // The policy is checked for null here but not stored; later policy changes arrive
            // through UpdatePolicy.
            if (policy == null)
            {
                throw new ArgumentNullException("policy");
            }
            this._cancellationToken = cancellationToken;
            // The factory is used only once, and the resulting object supplies ImageId and
            // ServiceTag for every later verification.
            this._systemInformation = (systemInformationFactory ?? throw new ArgumentNullException("systemInformationFactory")).Create();
            this._windowsEventLogger = windowsEventLogger ?? throw new ArgumentNullException("windowsEventLogger");
            this._cveVerificationDataSource = new CveVerificationDataSource(logHelper);
            if (_pathIntegrityImplementationObject == null)
            {
                _pathIntegrityImplementationObject = new PathIntegrityImplementationObject();
            }
            if (_writeJsonBlobResult == null)
            {
                // Built with the same path-integrity object created just above, so the JSON result
                // file is written through it.
                _writeJsonBlobResult = new WriteJsonBlobResult(logHelper, _pathIntegrityImplementationObject);
            }
            PluginGuid = pluginGuid;
        }
        #endregion

        #region ICveVerificationLogic Implementation

        /// <inheritdoc/>
        public void InitializeCore()
        {
            // Registration order: the provider is attached to the collector, then the source to
            // the provider.
            _dataCollector.AddProvider(_dataProvider);
            _dataProvider.AddSource(_cveVerificationDataSource);
        }

        /// <inheritdoc/>
        public void StopCore()
        {
            // Detaches in the same order as InitializeCore: first the provider from the collector,
            // then the source from the provider.
            _dataCollector.RemoveProvider(_dataProvider);
            _dataProvider.RemoveSource(_cveVerificationDataSource);
        }

        /// <inheritdoc/>
        public ICveVerificationResult PerformCveVerification()
        {
            // performing CVE verification
            _logHelper.LogInfo("Performing CVE Verification");

            CveVerificationResult result = InternalPerformVerification();
            _logHelper.LogInfo("Final CVE Verification result: " + result.VerificationResult);

            // The event log entry is written before the data source is updated, and writing it may
            // also create the JSON result file through BuildLogMessage.
            WriteCveEventLog(result);
            // The result is stored before the notification, so anything reacting to
            // NotifyDataAvailable reads this run's result.
            _cveVerificationDataSource.UpdateResult(result);
            _cveVerificationDataSource.NotifyDataAvailable();

            // finished with CVE verification
            _logHelper.LogInfo("CVE Verification has completed");
            return result;
        }

        /// <summary>
        /// Writes CVE verification status to the event log.
        /// </summary>
        /// <param name="verificationResult">Verification result</param>
        private void WriteCveEventLog(ICveVerificationResult verificationResult)
        {
            DateTime timeStamp = verificationResult.CollectionTimeUTC;
            // ServerResponseData is non-null only on a real server response; otherwise
            // BuildLogMessage chooses its text from the result code.
            string logMessage = BuildLogMessage(this._systemInformation.ServiceTag, timeStamp, verificationResult.VerificationResultCode, verificationResult.ServerResponseData);
            string eventLogInfo = $"WriteCveEventLog: \"{logMessage}\"";
            _logHelper.LogInfo(eventLogInfo);

            // Success also covers the Accepted case, which carries no response data, so that entry
            // gets the accepted text rather than a DSA count.
            if (verificationResult.VerificationResultCode == VerificationResult.Success)
            {
                this._windowsEventLogger.WriteEventLog(EventLogSource.CVEVerification, EventId.CVEVERIFIED_SUCCESSFULLY_CALLED, this._logHelper, null, logMessage);
            }
            else
            {
                this._windowsEventLogger.WriteEventLog(EventLogSource.CVEVerification, EventId.CVEVERIFIED_NOT_SUCCESSFULLY_CALLED, this._logHelper, null, logMessage);
            }
        }

        /// <summary>
        /// Creates a result that represents operation cancellation.
        /// </summary>
        /// <returns>Result with cancel status</returns>
        private CveVerificationResult SetCancellationResult()
        {
            DateTime timeStamp = DateTime.UtcNow;

            _logHelper.LogInfo("InternalPerformVerification : Cancellation token has been set");
            // Cancellation is reported as Failed with no response data, so its event log message
            // falls to the unknown-error text in BuildLogMessage.
            return new CveVerificationResult(VerificationResult.Failed, timeStamp);
        }

        /// <summary>
        /// Calls server for CVE verification information.
        /// </summary>
        /// <returns>Verification result</returns>
        [ExceptionHandling]
        [ExceptionHandling(UnitTestGeneratedException = typeof(PlatformErrorException))]
        [ExceptionHandling(UnitTestGeneratedException = typeof(ServerResponseErrorException))]
        [ExceptionHandling(UnitTestGeneratedException = typeof(DriverErrorException))]
        [ExceptionHandling(UnitTestGeneratedException = typeof(InvalidBiosDataException))]
        private CveVerificationResult ProcessGetBiosCveInformation()
        {
            // Turns the exceptions raised by DoProcessGetBiosCveInformation into result codes
            // instead of letting them propagate; the more specific catches must stay ahead of the
            // general Exception catch.
            try
            {
                return DoProcessGetBiosCveInformation();
            }
            catch (PlatformErrorException ex)
            {
                _logHelper.LogException(Resources.CveVerification + " Caught platform error exception", ex);
                return new CveVerificationResult(VerificationResult.PlatformUnsupported, DateTime.UtcNow);
            }
            catch (UnrecognizedImageIdException ex)
            {
                // DoProcessGetBiosCveInformation throws this when ImageId is null or empty, so a
                // machine without an image id is reported as PlatformUnsupported rather than
                // Failed.
                _logHelper.LogException(Resources.CveVerification + " Caught unrecognized image id exception", ex);
                return new CveVerificationResult(VerificationResult.PlatformUnsupported, DateTime.UtcNow);
            }
            catch (ServerResponseErrorException ex)
            {
                // Each error branch appends its reason to this prefix; the Accepted branch instead
                // replaces it, since that case is reported as success.
                string reason = Resources.MEVErrorPrefix;
                switch (ex.ErrorKind)
                {
                    case ServerResponseErrorKind.PlatformNotSupported:
                        reason += Resources.UnsupportedPlatform;
                        _logHelper.LogError(Resources.CveVerification + " " + reason);
                        return new CveVerificationResult(VerificationResult.PlatformUnsupported, DateTime.UtcNow);

                    case ServerResponseErrorKind.VersionNotSupported:
                        reason += Resources.UnsupportedVersion;
                        _logHelper.LogError(Resources.CveVerification + " " + reason);
                        return new CveVerificationResult(VerificationResult.PlatformUnsupported, DateTime.UtcNow);

                    case ServerResponseErrorKind.None:
                        {
                            // ResponseError may be null, so statusCode then has no value and the
                            // code falls through to the unknown-error path below.
                            HttpStatusCode? statusCode = ex.ResponseError?.StatusCode;
                            if (statusCode.HasValue)
                            {
                                switch (statusCode.GetValueOrDefault())
                                {
                                    case HttpStatusCode.OK:
                                    case HttpStatusCode.NoContent:
                                        reason += Resources.UnsupportedPlatform;
                                        _logHelper.LogError(Resources.CveVerification + " " + reason);
                                        return new CveVerificationResult(VerificationResult.PlatformUnsupported, DateTime.UtcNow);

                                    case HttpStatusCode.Accepted:
                                        // Accepted is mapped to Success with no response data, for
                                        // example an Accepted status with ErrorKind None gives a
                                        // Success result and the accepted event log text.
                                        reason = Resources.Accepted;
                                        _logHelper.LogInfo(Resources.CveVerification + " " + reason);
                                        return new CveVerificationResult(VerificationResult.Success, DateTime.UtcNow);

                                    case HttpStatusCode.NotFound:
                                        reason += Resources.NetworkError;
                                        _logHelper.LogError(Resources.CveVerification + " " + reason);
                                        // The as cast gives null when the inner exception is not a
                                        // WebException, and that null is passed to the retry
                                        // handler unchanged.
                                        _primaryActionNetworkRetry.HandleNetworkRetry(ex.InnerException as WebException);
                                        return new CveVerificationResult(VerificationResult.NetworkConnectionError, DateTime.UtcNow);

                                    case HttpStatusCode.InternalServerError:
                                        reason += Resources.InternalServerError;
                                        _logHelper.LogError(Resources.CveVerification + " " + reason);
                                        return new CveVerificationResult(VerificationResult.ServerInternalError, DateTime.UtcNow);
                                }
                            }
                            // Reached for any status not listed above and when no status is
                            // present, and it yields Failed.
                            reason += Resources.UnknownError;
                            _logHelper.LogError(Resources.CveVerification + " " + reason);
                            // With no ResponseError, the status and internal error appear as 0 and
                            // the description as empty.
                            _logHelper.LogException($"{Resources.CveVerification} Caught server response error exception (server response code: {ex.ResponseError?.StatusCode ?? ((HttpStatusCode)0)}, description: {ex.ResponseError?.Description ?? string.Empty}, internal error: {ex.ResponseError?.InternalError ?? 0})", ex);
                            return new CveVerificationResult(VerificationResult.Failed, DateTime.UtcNow);
                        }
                }
                // Reached for ErrorKind values other than the three handled above, and it returns
                // Failed without logging a reason.
                return new CveVerificationResult(VerificationResult.Failed, DateTime.UtcNow);
            }
            catch (Exception ex)
            {
                // Any other exception becomes Failed, so callers get a result object instead of an
                // exception.
                _logHelper.LogException($"{Resources.CveVerification} Caught unknown exception", ex);
                return new CveVerificationResult(VerificationResult.Failed, DateTime.UtcNow);
            }
        }

        /// <summary>
        /// Performs GetBiosCveInformation request validation from the server.
        /// </summary>
        /// <returns>Verification result</returns>
        private CveVerificationResult DoProcessGetBiosCveInformation()
        {
            try
            {
                _logHelper.LogInfo("Retrieving CVE information and latest BIOS version for " + _systemInformation.ImageId);
                // The ImageId is logged before this check, so an empty id still leaves a log line
                // ahead of the exception.
                if (string.IsNullOrEmpty(this._systemInformation.ImageId))
                {
                    throw new UnrecognizedImageIdException("ImageId not valid");
                }

                // The server response is kept on the result, which later lets BuildLogMessage
                // count its DSA entries and write it as JSON.
                CveVerificationResponse response = this._biosServerPlugin.GetBiosCveInformation(this._systemInformation);
                return new CveVerificationResult(VerificationResult.Success, DateTime.UtcNow, response);
            }
            catch (Exception ex)
            {
                ServerResponseErrorException serverResponseError = ex as ServerResponseErrorException;
                // Skips the error log only for ErrorKind None with status Accepted, which the
                // caller treats as success; a null ResponseError compares unequal to Accepted and
                // is logged.
                if (serverResponseError == null || serverResponseError.ErrorKind != ServerResponseErrorKind.None || serverResponseError.ResponseError?.StatusCode != HttpStatusCode.Accepted)
                {
                    _logHelper.LogException("Error retrieving CVE information and latest BIOS version", ex);
                }

                // The bare throw keeps the original stack trace for the catches in
                // ProcessGetBiosCveInformation.
                throw;
            }
        }

        /// <summary>
        /// Creates log message in description format for CVE verification results to be used for WindowsEventLog.
        /// </summary>
        /// <param name="serviceTag">The service tag of the current platform</param>
        /// <param name="timeStamp">Verification time stamp</param>
        /// <param name="verificationResult">Verification result</param>
        /// <param name="validationResponse">The response for CVE verification</param>
        /// <returns>The formatted message</returns>
        private string BuildLogMessage(string serviceTag, DateTime timeStamp, VerificationResult verificationResult, CveVerificationResponse validationResponse = null)
        {
            // The header gets the service tag and a time that is month-first on a 12-hour clock
            // with an AM/PM marker, in invariant culture.
            string message = string.Format(CultureInfo.InvariantCulture, Resources.CveEventLogMessageHeader, serviceTag, timeStamp.ToString("MM/dd/yyyy hh:mm tt", CultureInfo.InvariantCulture));
            CveVerificationPayload cveVerificationPayload = validationResponse?.Payload;
            // The branch depends on whether a response exists, not on the result code, so any
            // result that carries a response uses the success text with a DSA count.
            if (validationResponse != null)
            {
                int dsaCount = 0;
                if (cveVerificationPayload != null && cveVerificationPayload.DsaInfos != null)
                {
                    // Only entries with a non-empty DsaId are counted, for example three entries
                    // with one empty id give 2; a null payload or list gives 0, and the JSON is
                    // still written.
                    for (int i = 0; i < cveVerificationPayload.DsaInfos.Count; i++)
                    {
                        if (!string.IsNullOrEmpty(cveVerificationPayload.DsaInfos[i].DsaId))
                        {
                            dsaCount++;
                        }
                    }
                }

                // Writing the JSON file is a side effect of building the message, and
                // JsonResultFilePath is read only after the write so the message points to this
                // run's file.
                _writeJsonBlobResult.WriteJsonResult(Resources.CveVerification, validationResponse.ToIndentedString(), PluginGuid.ToString());
                string jsonDataFileLogEntry = "-----\n" + _writeJsonBlobResult.JsonResultFilePath;
                message += string.Format(CultureInfo.InvariantCulture, Resources.CveEventLogMessageSuccess, dsaCount, jsonDataFileLogEntry);
            }
            else
            {
                // With no response the text follows the result code, and Failed, including
                // cancellation, goes to the default unknown-error text.
                switch (verificationResult)
                {
                    case VerificationResult.Success:
                        message += Resources.CveEventLogMessageAccepted;
                        break;
                    case VerificationResult.PlatformUnsupported:
                        message += Resources.CveEventLogMessagePlatformUnsupported;
                        break;
                    case VerificationResult.NetworkConnectionError:
                        message += Resources.CveEventLogMessageNetworkConnectionError;
                        break;
                    case VerificationResult.ServerInternalError:
                        message += Resources.CveEventLogMessageServerInternalError;
                        break;
                    default:
                        message += Resources.CveEventLogMessageUnknownError;
                        break;
                }
            }

            return message;
        }

        /// <summary>
        /// Updates CVE Verification policy.
        /// </summary>
        public void UpdatePolicy(ICveVerificationPolicy cveVerificationPolicy)
        {
            // The policy is only forwarded to the retry handler; this class keeps no policy of its
            // own.
            _primaryActionNetworkRetry.UpdatePolicy(cveVerificationPolicy);
        }

        #endregion
    }
}
