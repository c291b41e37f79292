/*
 * Verifies ME firmware in a fixed order: request crypto and firmware information from the ME
 * server plug-in, have the ME driver plug-in measure each firmware, then ask the server to
 * validate each measurement. The cancellation token is checked before every remote step, and a
 * cancelled run returns SetCancellationResult without writing the event log. Every other outcome
 * is logged, with the event id chosen from the result code.
 */
namespace Torritix.TrustedDevice.Agent.Plugin.MEVerification
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Torritix.TrustedDevice.Agent.Plugin.MEVerification.Data;
    using Torritix.TrustedDevice.Common.DataObjects;
    using Torritix.TrustedDevice.Common.Enums;

    /// <summary>
    /// The verification itself: the ME server names the firmware regions and the sealing key, the ME driver
    /// measures them, and the server validates each firmware's measurement; the first failure decides.
    /// </summary>
    public partial class MEVerificationLogic
    {
        private MEVerificationResult InternalPerformVerification()
        {
            if (_cancellationToken.IsCancellationRequested)
            {
                return SetCancellationResult();
            }

            MEVerificationResult result;
            var info = _meServerPlugin.RequestCryptoAndFirmwareInfo();
            // Called on every response, including a successful one or a null response.
            _primaryActionNetworkRetry.HandleNetworkRetry(info?.WebException);

            if (info == null || info.ServerResult != VerificationResult.Success || info.CryptoInfo == null)
            {
                // A null response becomes Failure; otherwise the server's code goes through
                // ServerFailure, so NetworkConnectionFailure is recorded as NetworkError.
                result = new MEVerificationResult(info == null ? VerificationResult.Failure : ServerFailure(info.ServerResult), DateTime.UtcNow, null);
            }
            else if (info.FirmwareInfoList == null || info.FirmwareInfoList.Count == 0)
            {
                result = new MEVerificationResult(VerificationResult.InvalidParameter, DateTime.UtcNow, null);
            }
            else
            {
                if (_cancellationToken.IsCancellationRequested)
                {
                    return SetCancellationResult();
                }

                List<MEValidationRequest> requests = _meDriverPlugin.RequestMeasurement(info.CryptoInfo, info.FirmwareInfoList, _cancellationToken);
                if (_cancellationToken.IsCancellationRequested)
                {
                    return SetCancellationResult();
                }

                // One request per firmware is required. For example, three firmware entries with
                // two requests give DriverError.
                if (requests == null || requests.Count != info.FirmwareInfoList.Count)
                {
                    result = new MEVerificationResult(VerificationResult.DriverError, DateTime.UtcNow, null);
                }
                else
                {
                    result = null;
                    // Stops at the first failed validation. For example, with requests A, B and C
                    // and B failing, C is never sent and B's result is logged. A cancellation
                    // after a success leaves that success as the result.
                    foreach (var request in requests)
                    {
                        result = AskServerToProcessValidationRequest(request).Item1;
                        if (result.VerificationResultCode != VerificationResult.Success || _cancellationToken.IsCancellationRequested)
                        {
                            break;
                        }
                    }
                }
            }

            WriteEventLog(result);
            return result;
        }

        /// <summary>
        /// The verification result a failed crypto/firmware request stands for.
        /// </summary>
        private static VerificationResult ServerFailure(VerificationResult serverResult)
        {
            switch (serverResult)
            {
                case VerificationResult.NetworkConnectionFailure:
                    return VerificationResult.NetworkError;
                case VerificationResult.ServerError:
                    return VerificationResult.ServerInternalError;
                default:
                    // Codes that need no translation pass through unchanged.
                    return serverResult;
            }
        }

        private void WriteEventLog(MEVerificationResult result)
        {
            var code = result.VerificationResultCode;
            // Success is logged as GoodRemote and every other code as MEValidationError, with the
            // server result text as the reason.
            var reason = HandleLogging(code == VerificationResult.Success ? EventId.GoodRemote : EventId.MEValidationError,
                MEVerificationServerResultMap.GetServerResultStr(code));
            var message = BuildLogMessage(_systemInformation.ServiceTag, result.CollectionTimeUTC, reason, result.ServerResponseData);
            // The Windows event id comes from the result code map, not from the EventId passed to
            // HandleLogging.
            _windowsEventLogger.WriteEventLog(EventLogSource.TorritixTrustedDevice, MEVerificationServerResultMap.GetEventId(code), _logHelper, null, message);
        }
    }
}
