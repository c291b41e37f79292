using System;
using Torritix.TrustedDevice.Agent.Plugin.MEServer.Interfaces;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.DataObjects;
using Torritix.TrustedDevice.Common.Enums;
using Torritix.TrustedDevice.Common.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.MEServer
{
    /// <summary>
    /// Provides the core logic functionality of the ME Server Plugin.
    /// </summary>
    public class MEServerLogic : IMEServerLogic
    {
        #region Constructor

        /// <summary>
        /// Default constructor for the ME Server Logic class
        /// </summary>
        /// <param name="logHelper">A reference to a valid log helper</param>
        /// <param name="restProvider">A reference to a valid ME Server provider</param>
        /// <param name="primaryAction">A reference to an initialized primary action object</param>
        /// <param name="sysInfo">General system related information</param>
        public MEServerLogic(ILogHelper logHelper, IMERestProvider restProvider, IPrimaryActionDeviceRegistration primaryAction, ISystemInformation sysInfo)
        {
            // Every dependency is required; a null argument fails at construction rather than at
            // the first request.
            _logHelper = logHelper ?? throw new ArgumentNullException(nameof(logHelper));
            _restProvider = restProvider ?? throw new ArgumentNullException(nameof(restProvider));
            _primaryAction = primaryAction ?? throw new ArgumentNullException(nameof(primaryAction));
            _sysInfo = sysInfo ?? throw new ArgumentNullException(nameof(sysInfo));
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Requests a validation sealed by the ME Server.
        /// </summary>
        /// <param name="validationRequest">The validation request created by the MEV client</param>
        /// <returns>The resulting measurements received from ME Server</returns>
        public MEValidationResult RequestFirmwareValidation(MEValidationRequest validationRequest)
        {
            // A null request never reaches the server and is reported as EcDataNotPresent with
            // this device's service tag.
            if (validationRequest == null)
            {
                _logHelper.LogWarning("Invalid validation request provided");
                return new MEValidationResult()
                {
                    ServiceTag = _sysInfo.ServiceTag,
                    ServerResult = VerificationResult.EcDataNotPresent
                };
            }
            _logHelper.LogDebug("Requesting firmware validation...");
            // The request is sent through the registration action, which leaves the reply on the
            // REST provider; the processing step below reads it back from there, so these two
            // calls must stay in this order.
            _primaryAction.PerformDeviceRegistrationAction(_restProvider, new object[] { MERequests.RequestValidation, _sysInfo.ServiceTag, _sysInfo.ImageId, _sysInfo.BiosVersion, validationRequest });
            return ProcessFirmwareValidationResponse(validationRequest);
        }

        /// <summary>
        /// Requests ME crypto & firmware info from ME Server.
        /// </summary>
        /// <returns>The result of this action</returns>
        public MECryptoAndFirmwareInfo RequestCryptoAndFirmwareInfo()
        {
            _logHelper.LogDebug("Requesting crypto & firmware info from server...");
            _primaryAction.PerformDeviceRegistrationAction(_restProvider, new object[] { MERequests.RequestCryptoAndFirmwareInfo, _sysInfo.ServiceTag, _sysInfo.ImageId, _sysInfo.BiosVersion });            
            return ProcessCryptoAndFirmwareInfoResponse();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Processes the validation response received from ME Server and determines if the response shall be accepted.
        /// </summary>
        /// <param name="validationRequest">The validation request created by the MEV client</param>
        /// <returns>The result of the validation process</returns>
        private MEValidationResult ProcessFirmwareValidationResponse(MEValidationRequest validationRequest)
        {
            var response = _restProvider.MEValidationResponseData;
            if (response == null)
            {
                _logHelper.LogWarning("Server did not respond with a valid response object");
                var invalidResp = new MEValidationResult()
                {
                    ServiceTag = _sysInfo.ServiceTag,
                    ServerResult = VerificationResult.Failure
                };
                // Only one cause is reported, and the order sets priority: a network exception
                // wins over an unsupported platform, which wins over a server error. If none is
                // set, the result stays the generic Failure.
                if (_restProvider.NetworkConnectivityException != null)
                {
                    invalidResp.WebException = _restProvider.NetworkConnectivityException;
                    invalidResp.ServerResult = VerificationResult.NetworkConnectionFailure;
                }
                else if (_restProvider.PlatformNotSupported)
                {
                    invalidResp.ServerResult = VerificationResult.UnsupportedPlatform;
                }
                else if (_restProvider.ServerError)
                {
                    invalidResp.ServerResult = VerificationResult.ServerError;
                }
                // Response is always null at this point; it is assigned only to keep the shape of
                // every returned result the same.
                invalidResp.Response = response;
                return invalidResp;
            }
            // The reply is accepted only if its signature verifies and it echoes both this
            // device's service tag and the nonce sent in the request; a stale or replayed reply
            // from another device or session therefore maps to InvalidResponse rather than to a
            // firmware verdict.
            if (VerifyResponse(_sysInfo.ServiceTag, validationRequest, response) == false)
            {
                _logHelper.LogWarning("Server's response did not pass content verification");
                return new MEValidationResult()
                {
                    ServiceTag = _sysInfo.ServiceTag,
                    ServerResult = VerificationResult.InvalidResponse,
                    Response = response
                };
            }
            // ServerResult reports only whether the exchange and its checks succeeded. Whether the
            // firmware itself passed is carried separately in VerificationResult, so a Success
            // here can still mean the firmware failed.
            var result = new MEValidationResult()
            {
                ServiceTag = response.Payload.ServiceTag,
                VerificationResult = response.Payload.VerificationResult,
                ServerTimestamp = response.Payload.ServerTimestamp,
                Nonce = response.Payload.Nonce,
                ServerResult = VerificationResult.Success,
                Response = response
            };
            if (result.ValidationSucceeded)
            {
                _logHelper.LogDebug("Server indicated that firmware passed validation");
            }
            else
            {
                _logHelper.LogDebug("Server indicated that firmware failed validation");
            }

            return result;
        }

        /// <summary>
        /// Processes the response received from ME Server and determines if the response shall be accepted.
        /// </summary>
        /// <returns>The result of crypto & firmware info request</returns>
        private MECryptoAndFirmwareInfo ProcessCryptoAndFirmwareInfoResponse()
        {
            var mecCryptoAndFirmwareInfo = _restProvider.MECryptoAndFirmwareResponseData;
            if (mecCryptoAndFirmwareInfo == null)
            {
                _logHelper.LogWarning("Server did not respond with a valid crypto/firmware object");
                var invalidResp = new MECryptoAndFirmwareInfo() { ServerResult = VerificationResult.Failure };
                // The failure cause is picked with the same priority as for validation replies:
                // network exception, then unsupported platform, then server error, otherwise
                // generic Failure.
                if (_restProvider.NetworkConnectivityException != null)
                {
                    invalidResp.WebException = _restProvider.NetworkConnectivityException;
                    invalidResp.ServerResult = VerificationResult.NetworkConnectionFailure;
                }
                else if (_restProvider.PlatformNotSupported)
                {
                    invalidResp.ServerResult = VerificationResult.UnsupportedPlatform;
                }
                else if (_restProvider.ServerError)
                {
                    invalidResp.ServerResult = VerificationResult.ServerError;
                }
                return invalidResp;
            }
            _logHelper.LogDebug($"Server returned crypto info & {mecCryptoAndFirmwareInfo.FirmwareInfoList.Count} firmware entries");
            // The identity fields are filled in from local system information, not taken from the
            // server, so they always describe this device. This assumes CryptoInfo and
            // FirmwareInfoList are non-null whenever the reply object itself is present.
            mecCryptoAndFirmwareInfo.CryptoInfo.ServiceTag = _sysInfo.ServiceTag;
            mecCryptoAndFirmwareInfo.CryptoInfo.BiosImageId = _sysInfo.ImageId;
            mecCryptoAndFirmwareInfo.CryptoInfo.BiosImageVersion = _sysInfo.BiosVersion;
            mecCryptoAndFirmwareInfo.ServerResult = VerificationResult.Success;
            return mecCryptoAndFirmwareInfo;
        }

        /// <summary>
        /// Verifies that the response received from ME Server is not corrupted or tampered with 
        /// and that it contains correct data.
        /// </summary>
        /// <param name="requestedServiceTag">The service tag as it was requested</param>
        /// <param name="request">The original request</param>
        /// <param name="response">The server response</param>
        /// <returns>true if the response is not corrupted or tampered with and contains correct data</returns>
        private bool VerifyResponse(string requestedServiceTag, MEValidationRequest request, MEValidationResponse response)
        {
            // Kept as a guard even though the only caller has already handled null, so this method
            // stays correct if called from elsewhere.
            if (response == null)
            {
                _logHelper.LogDebug("VerifyResponse - Response is invalid");
                return false;
            }
            // The signature is checked before any payload field is read, so the tag and nonce
            // comparisons only ever run on content that passed signature verification.
            if (response.VerifySignature() == false)
            {
                _logHelper.LogDebug("VerifyResponse - Response failed signature verification");
                return false;
            }
            // Compared exactly and case-sensitively against the tag that was sent, so a correctly
            // signed reply issued for a different machine is rejected.
            if (string.Compare(requestedServiceTag, response.Payload.ServiceTag, StringComparison.InvariantCulture) != 0)
            {
                _logHelper.LogDebug("VerifyResponse - Service Tags do not match");
                return false;
            }
            // The nonce check binds the reply to this one request, so a correctly signed reply
            // captured earlier cannot be reused. The comparison is exact and case-sensitive, and a
            // null on both sides counts as a match.
            if (string.Compare(request.ClientNonce, response.Payload.Nonce, StringComparison.InvariantCulture) != 0)
            {
                _logHelper.LogDebug("VerifyResponse - Client Nonces do not match");
                return false;
            }
            return true;
        }

        #endregion

        #region Private Fields

        /// <summary>
        /// A reference to a valid log helper
        /// </summary>
        /// <seealso cref="ILogHelper"/>
        private readonly ILogHelper _logHelper;

        /// <summary>
        /// A reference to a valid ME Server REST provider
        /// </summary>
        /// <seealso cref="IMERestProvider"/>
        private readonly IMERestProvider _restProvider;

        /// <summary>
        /// A reference to an initialized primary action object
        /// </summary>
        /// <seealso cref="IPrimaryActionDeviceRegistration"/>
        private readonly IPrimaryActionDeviceRegistration _primaryAction;

        /// <summary>
        /// A reference to an initialized system information object
        /// </summary>
        /// <seealso cref="ISystemInformation"/>
        private readonly ISystemInformation _sysInfo;

        #endregion
    }
}
