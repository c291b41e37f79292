/*
 * Wraps two ME firmware service calls, a GET for crypto and firmware region info and a POST for
 * validation, over a shared REST service wrapper, and turns each outcome into public flags and an
 * IServerResponse. Each request re-reads the service URL and certificate verifier, clears the
 * previous result and flags, sends the request, then maps the wrapper's status code or a caught
 * exception onto PlatformNotSupported, ServerError or NetworkConnectivityException.
 * DeviceRegistrationAction is the untyped entry point: it unpacks an object array, dispatches to
 * one of the two requests and stores the outcome in ResponseError. Results, flags and
 * ResponseError are instance state overwritten by each call, so they describe only the most recent
 * request.
 */
namespace Torritix.TrustedDevice.Agent.Plugin.MEServer.Rest
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Net;
    using Constants;
    using DaldeLix.Helper;
    using DaldeLix.Plugin.Communication;
    using DaldeLix.Plugin.Communication.Interfaces;
    using Torritix.TrustedDevice.Agent.Plugin.MEServer.Interfaces;
    using Torritix.TrustedDevice.Common;
    using Torritix.TrustedDevice.Common.DataObjects;
    using Torritix.TrustedDevice.Common.Enums;
    using Torritix.TrustedDevice.Common.Helpers;
    using Torritix.TrustedDevice.Common.Interfaces;
    using RestSharp;
    using RestSharp.Authenticators;

    /// <summary>
    /// Implements IMERestProvider; callers read the result properties and flags after a request
    /// returns, because the request methods record their outcome there as well as in the return
    /// value and out parameter.
    /// </summary>
    public class MERestProvider : IMERestProvider
    {
        /// <summary>
        /// Receives every informational, warning, error and exception message written by this
        /// class.
        /// </summary>
        private readonly ILogHelper _logHelper;
        /// <summary>
        /// Shared HTTP client wrapper; its ResponseError after a call is the source of the status
        /// code read by ProcessStatusCode and by both exception handlers.
        /// </summary>
        private readonly IRestServiceProviderWrapper _restSvcProviderWrapper;
        /// <summary>
        /// Supplies the service URL and certificate verifier copied onto the wrapper before each
        /// request.
        /// </summary>
        private readonly IServerCommunication _serverComm;

        /// <summary>
        /// Network connectivity exception
        /// </summary>
        public WebException NetworkConnectivityException { get; private set; }

        /// <summary>
        /// MECryptoAndFirmwareInfo data
        /// </summary>
        public MECryptoAndFirmwareInfo MECryptoAndFirmwareResponseData { get; private set; }

        /// <summary>
        /// Rest call validation response data
        /// </summary>
        public MEValidationResponse MEValidationResponseData { get; private set; }

        /// <summary>
        /// Error response from server.
        /// </summary>
        public ServerResponseError ResponseError { get; private set; } = new ServerResponseError { StatusCode = HttpStatusCode.NoContent };

        /// <summary>
        /// Initializes a new instance of the <see cref="MERestProvider" /> class.
        /// </summary>
        /// <param name="logHelper">The log helper.</param>
        /// <param name="restSvcProviderWrapper">The rest service provider wrapper.</param>
        /// <param name="serverComm">The server communication.</param>
        /// <exception cref="ArgumentNullException">logHelper or restSvcProviderWrapper or serverComm</exception>
        public MERestProvider(ILogHelper logHelper, IRestServiceProviderWrapper restSvcProviderWrapper, IServerCommunication serverComm)
        {
            // Each dependency is checked before UpdateServerCommunication runs, since that method
            // dereferences all three.
            _logHelper = logHelper ?? throw new ArgumentNullException(nameof(logHelper));
            _restSvcProviderWrapper = restSvcProviderWrapper ?? throw new ArgumentNullException(nameof(restSvcProviderWrapper));
            _serverComm = serverComm ?? throw new ArgumentNullException(nameof(serverComm));
            // Configures the wrapper at construction; a null or malformed ServiceUrl makes the Uri
            // constructor throw here, so the instance is never created.
            UpdateServerCommunication();
        }

        /// <summary>
        /// Updates the server communication.
        /// </summary>
        private void UpdateServerCommunication()
        {
            // Rebuilding the base URI on every call lets a changed ServiceUrl take effect on the
            // next request without creating a new provider.
            _restSvcProviderWrapper.BaseUri = new Uri(_serverComm.ServiceUrl);
            // The certificate verifier is refreshed together with the URI so the two always come
            // from the same IServerCommunication state.
            _restSvcProviderWrapper.RemoteCertificateVerifier = _serverComm.ServiceSslCertVerifier;
            _logHelper.LogInfo($"Rest provider base uri: {_restSvcProviderWrapper.BaseUri}");
        }

        /// <summary>
        /// Flag indicating platform not supported.
        /// </summary>
        public bool PlatformNotSupported { get; private set; } = false;

        /// <summary>
        /// Flag indicating server error
        /// </summary>
        public bool ServerError { get; private set; } = false;

        /// <summary>
        /// Request for cryptographic and firmware info
        /// </summary>
        /// <param name="serviceTag">The service tag</param>
        /// <param name="biosImageId">The bios image id</param>
        /// <param name="biosVersion">The bios version</param>
        /// <param name="bearerToken">The bearer token.</param>
        /// <param name="serverResponse">Server response</param>
        /// <returns>Crypto and firmware response data</returns>
        public MECryptoAndFirmwareInfo RequestCryptoAndFirmwareInfo(
            string serviceTag,
            string biosImageId,
            string biosVersion,
            string bearerToken,
            out IServerResponse serverResponse)
        {
            _logHelper.LogInfo($"{nameof(RequestCryptoAndFirmwareInfo)} called");
            // Null or empty identifiers are rejected before any state is reset, so a bad call
            // leaves the previous result and flags untouched.
            ValidationUtils.ThrowIfNullOrEmptyString(serviceTag, nameof(serviceTag));
            ValidationUtils.ThrowIfNullOrEmptyString(biosImageId, nameof(biosImageId));
            ValidationUtils.ThrowIfNullOrEmptyString(biosVersion, nameof(biosVersion));
            UpdateServerCommunication();
            // Fills {0}, {1} and {2} with the service tag, image id and version in that order; for
            // example ABC, img1 and 1.2.3 give
            // mefwsvc/api/v2/servicetag/ABC/biosimage/img1/biosversion/1.2.3/regions.
            var apiPath = string.Format(new CultureInfo("en-US"), ApiPathFormatStrings.RequestCryptoAndFirmwareInfo, serviceTag, biosImageId, biosVersion);
            // Cleared first so that any exception path below returns null instead of the previous
            // call's data.
            MECryptoAndFirmwareResponseData = null;
            // Flags from an earlier request would otherwise leak into this one, because the
            // handlers below only ever set them to true.
            ResetFlags();
            // The path is relative; the wrapper resolves it against the BaseUri set a few lines
            // above.
            var request = new RestRequest(apiPath, Method.GET);
            try
            {
                // Add header
                request.AddHeader("ClientAppVersion", new RegistryInformation().ApplicationInstallerVersion());

                // Set the REST serializer
                _restSvcProviderWrapper.RestClient.UseSerializer<RestJsonSerializer>();
                // Serializer and JSON settings are applied to the shared RestClient on every call,
                // so they hold for this request whatever another call set before.
                _restSvcProviderWrapper.RestClient.UseJson();

                // Add JWT
                MECryptoAndFirmwareResponseData = _restSvcProviderWrapper.ExecuteGet<MECryptoAndFirmwareInfo>(request, bearerToken, true);

                // Process status code
                ProcessStatusCode(_restSvcProviderWrapper.ResponseError.StatusCode);

                // Save the server response
                serverResponse = _restSvcProviderWrapper.ResponseError;
            }
            catch (ArgumentException)
            {
                // Argument errors, including ArgumentNullException which derives from
                // ArgumentException, propagate to the caller instead of being turned into a server
                // response.
                throw;
            }
            catch (WebException ex)
            {
                // Web failures are translated into a response object rather than rethrown, so
                // serverResponse is always assigned on this path.
                serverResponse = ProcessWebException(ex, MERequests.RequestCryptoAndFirmwareInfo);
            }
            catch (Exception ex)
            {
                // HandleException builds the response from the message alone, giving 401 for an
                // exact Unauthorized message and 204 otherwise.
                serverResponse = HandleException(ex);
                // The wrapper's own status code is preferred; only when its ResponseError is null
                // does the code fall back to the one HandleException chose, so a generic failure
                // with no wrapper error ends up as NoContent and sets PlatformNotSupported.
                ProcessSystemException(ex, _restSvcProviderWrapper.ResponseError?.StatusCode ?? serverResponse.StatusCode);
            }

            _logHelper.LogTrace($"{nameof(RequestCryptoAndFirmwareInfo)} - End");
            // Returns null when the request threw, and whatever ExecuteGet produced otherwise,
            // even for non-OK status codes.
            return MECryptoAndFirmwareResponseData;
        }

        /// <summary>
        /// Requests the validation.
        /// </summary>
        /// <param name="serviceTag">The service tag</param>
        /// <param name="biosImageId">The bios image id</param>
        /// <param name="biosVersion">The bios version</param>
        /// <param name="validationRequest">The meValidation request</param>
        /// <param name="bearerToken">The bearer token.</param>
        /// <param name="serverResponse">Server response</param>
        /// <returns>Validation response data</returns>
        public MEValidationResponse RequestValidation(
            string serviceTag,
            string biosImageId,
            string biosVersion,
            MEValidationRequest validationRequest,
            string bearerToken,
            out IServerResponse serverResponse)
        {
            // The validation request follows the same reset, send and classify sequence as the
            // crypto info request, using a POST with a JSON body.
            _logHelper.LogInfo("RequestValidation called");
            ValidationUtils.ThrowIfNullOrEmptyString(serviceTag, nameof(serviceTag));
            ValidationUtils.ThrowIfNullOrEmptyString(biosImageId, nameof(biosImageId));
            ValidationUtils.ThrowIfNullOrEmptyString(biosVersion, nameof(biosVersion));
            UpdateServerCommunication();
            // Same placeholder order as the crypto path but against the v3 validate endpoint, e.g.
            // mefwsvc/api/v3/servicetag/ABC/biosimage/img1/biosversion/1.2.3/validate.
            var apiPath = string.Format(new CultureInfo("en-US"), ApiPathFormatStrings.RequestValidation, serviceTag, biosImageId, biosVersion);
            // Cleared before sending so a failed call cannot return an earlier validation result.
            MEValidationResponseData = null;
            ResetFlags();
            // POST because the validation request object is sent as the body by ExecutePost.
            var request = new RestRequest(apiPath, Method.POST);
            try
            {
                // Add header
                request.AddHeader("ClientAppVersion", new RegistryInformation().ApplicationInstallerVersion());

                // Set the REST serializer
                _restSvcProviderWrapper.RestClient.UseSerializer<RestJsonSerializer>();
                _restSvcProviderWrapper.RestClient.UseJson();

                // Add JWT
                MEValidationResponseData = _restSvcProviderWrapper.ExecutePost<MEValidationResponse, MEValidationRequest>(
                    request,
                    validationRequest,
                    bearerToken,
                    true,
                    false,
                    false);

                // Process status code
                ProcessStatusCode(_restSvcProviderWrapper.ResponseError.StatusCode);

                // Save the server response
                serverResponse = _restSvcProviderWrapper.ResponseError;
            }
            catch (ArgumentException)
            {
                // Argument errors propagate unchanged, matching the crypto info path.
                throw;
            }
            catch (WebException ex)
            {
                // Passes the request type only to pick the wording of the network warning.
                serverResponse = ProcessWebException(ex, MERequests.RequestValidation);
            }
            catch (Exception ex)
            {
                serverResponse = HandleException(ex);
                // Status resolution is identical to the crypto path: the wrapper's code if
                // present, otherwise the one derived from the exception message.
                ProcessSystemException(ex, _restSvcProviderWrapper.ResponseError?.StatusCode ?? serverResponse.StatusCode);
            }

            _logHelper.LogTrace($"{nameof(RequestValidation)} - End");
            return MEValidationResponseData;
        }

        /// <summary>
        /// Maps an arbitrary exception to a response using only its message text; the comparison is
        /// exact and case-sensitive, so any other message yields NoContent.
        /// </summary>
        private static IServerResponse HandleException(Exception ex)
        {
            var serverResponseCode = HttpStatusCode.NoContent;

            if (ex.Message == "Unauthorized")
            {
                serverResponseCode = HttpStatusCode.Unauthorized;
            }

            return new ServerResponseError(serverResponseCode, ex.Message);
        }

        /// <summary>
        /// Classifies a WebException in a fixed order: a 404 already recorded by the wrapper wins
        /// over the exception's message, then an Unauthorized message, and anything else counts as
        /// a network failure.
        /// </summary>
        private IServerResponse ProcessWebException(WebException ex, MERequests requestType)
        {
            var requestTypeString = string.Empty;
            if (requestType == MERequests.RequestCryptoAndFirmwareInfo)
            {
                requestTypeString = "Crypto and firmware information";
            }
            else if (requestType == MERequests.RequestValidation)
            {
                requestTypeString = "Validation";
            }

            // A 404 from the wrapper is read as an unsupported platform and reported to the caller
            // as NoContent, not as NotFound.
            if (_restSvcProviderWrapper.ResponseError?.StatusCode == HttpStatusCode.NotFound)
            {
                _logHelper.LogInfo($"Platform is not supported");
                PlatformNotSupported = true;
                return new ServerResponseError(HttpStatusCode.NoContent, "Platform is not supported");
            }

            // Only the exception message decides the JWT case here; PlatformNotSupported and
            // NetworkConnectivityException stay unset.
            if (ex.Message == "Unauthorized")
            {
                _logHelper.LogError($"JWT is invalid - {ex.Message}");
                return new ServerResponseError(HttpStatusCode.Unauthorized, "JWT is invalid");
            }

            _logHelper.LogWarning($"{requestTypeString} request network issue - {ex.Message} (exception status: {ex.Status})");
            // Kept so callers can inspect the original exception after the call; ResetFlags clears
            // it at the start of the next request.
            NetworkConnectivityException = ex;
            // Network failures are reported as NotFound, so a caller seeing NotFound from this
            // method is looking at a connectivity problem, not a missing platform.
            return new ServerResponseError(HttpStatusCode.NotFound, "Network Connection Error");
        }

        /// <summary>
        /// Processes the status code.
        /// </summary>
        /// <param name="statusCode">The status code.</param>
        private void ProcessStatusCode(HttpStatusCode statusCode)
        {
            // Success logs and leaves every flag as ResetFlags left it.
            if (statusCode == HttpStatusCode.OK)
            {
                _logHelper.LogInfo($"{nameof(ProcessStatusCode)} - Successful");
                return;
            }

            // An empty reply and a 404 are both treated as the platform having no ME data, so each
            // sets PlatformNotSupported.
            if (statusCode == HttpStatusCode.NoContent)
            {
                PlatformNotSupported = true;
                _logHelper.LogWarning($"{nameof(ProcessStatusCode)} - No Content");
                return;
            }

            if (statusCode == HttpStatusCode.NotFound)
            {
                PlatformNotSupported = true;
                _logHelper.LogWarning($"{nameof(ProcessStatusCode)} - Resource Not Found");
                return;
            }

            if (statusCode == HttpStatusCode.InternalServerError)
            {
                // A 500 is the only code that sets ServerError.
                ServerError = true;
                _logHelper.LogWarning($"{nameof(ProcessStatusCode)} - Internal Server Error");
                return;
            }

            if (statusCode == HttpStatusCode.Unauthorized)
            {
                // An Unauthorized status is logged but sets no flag; callers learn of it through
                // the status code in serverResponse.
                _logHelper.LogError($"JWT is invalid - {nameof(HttpStatusCode.Unauthorized)}");
                return;
            }

            // Any other code, such as 403, is logged with its value and sets neither flag.
            _logHelper.LogError($"{nameof(ProcessStatusCode)} - Failed (Http status code = {statusCode})");
        }

        /// <summary>
        /// Processes the system exception response.
        /// </summary>
        /// <param name="ex">The ex.</param>
        /// <param name="statusCode">The status code.</param>
        private void ProcessSystemException(Exception ex, HttpStatusCode statusCode)
        {
            // Mirrors ProcessStatusCode for the exception path, except that there is no OK case
            // and unmatched codes log the full exception.
            if (statusCode == HttpStatusCode.NoContent)
            {
                PlatformNotSupported = true;
                _logHelper.LogWarning($"{nameof(ProcessSystemException)} - No Content");
                return;
            }

            if (statusCode == HttpStatusCode.InternalServerError)
            {
                ServerError = true;
                _logHelper.LogWarning($"{nameof(ProcessSystemException)} - Internal Server Error");
                return;
            }

            if (statusCode == HttpStatusCode.NotFound)
            {
                PlatformNotSupported = true;
                _logHelper.LogWarning($"{nameof(ProcessSystemException)} - Resource Not Found");
                return;
            }

            if (statusCode == HttpStatusCode.Unauthorized)
            {
                _logHelper.LogError($"JWT is invalid - {nameof(HttpStatusCode.Unauthorized)}");
                return;
            }

            // Reached for codes outside the four handled ones, where the exception itself is the
            // most useful diagnostic.
            _logHelper.LogException(ex);
        }

        /// <summary>
        /// Reset flags
        /// </summary>
        private void ResetFlags()
        {
            // NetworkConnectivityException is cleared together with both flags, so all three
            // always describe the same request.
            PlatformNotSupported = false;
            NetworkConnectivityException = null;
            ServerError = false;
        }

        /// <summary>
        /// The device registration action.
        /// </summary>
        /// <param name="bearerToken">The bearer token.</param>
        /// <param name="deviceRegistrationData">The device registration data.</param>
        /// <param name="parameters">The parameters.</param>
        /// <returns>HTTP status code</returns>
        /// <exception cref="ArgumentNullException">parameters is null</exception>
        /// <exception cref="ArgumentException">parameters is invalid - Value does not fall within the expected range.</exception>
        public IServerResponse DeviceRegistrationAction(string bearerToken, DeviceRegistrationData deviceRegistrationData, object[] parameters)
        {
            // Whitespace-only tokens are rejected here as well, which is stricter than the request
            // methods, since they do not check the token.
            if (string.IsNullOrWhiteSpace(bearerToken))
            {
                throw new ArgumentNullException(nameof(bearerToken));
            }

            if (deviceRegistrationData == null)
            {
                throw new ArgumentNullException(nameof(deviceRegistrationData));
            }

            if (parameters == null)
            {
                throw new ArgumentNullException(nameof(parameters));
            }

            // The first element selects the request; it must be an MERequests value or the call is
            // rejected with the element's runtime type in the message.
            if (!(parameters[0] is MERequests requestType))
            {
                throw new ArgumentException($"Invalid parameter type of {parameters[0].GetType()}", nameof(parameters));
            }

            // For crypto info the expected layout is [request type, service tag, image id,
            // version]; arrays longer than four elements are rejected.
            if (requestType == MERequests.RequestCryptoAndFirmwareInfo)
            {
                if (parameters.Length > 4)
                {
                    throw new ArgumentException($"Invalid number of parameters, expected 4 but received {parameters.Length}", nameof(parameters));
                }

                // The typed result is not used here; the caller gets only the server response,
                // while the data stays available through MECryptoAndFirmwareResponseData.
                RequestCryptoAndFirmwareInfo(
                    (string)parameters[1],
                    (string)parameters[2],
                    (string)parameters[3],
                    bearerToken,
                    out IServerResponse serverResponse);

                // Copies status, internal error and description into a new ServerResponseError,
                // replacing the value left by any earlier call.
                ResponseError = new ServerResponseError(serverResponse.StatusCode, serverResponse.InternalError, serverResponse.Description);
            }

            if (requestType == MERequests.RequestValidation)
            {
                // For validation the layout adds the MEValidationRequest as the fifth element;
                // arrays longer than five are rejected.
                if (parameters.Length > 5)
                {
                    throw new ArgumentException($"Invalid number of parameters, expected 5 but received {parameters.Length}", nameof(parameters));
                }

                RequestValidation(
                    (string)parameters[1],
                    (string)parameters[2],
                    (string)parameters[3],
                    (MEValidationRequest)parameters[4],
                    bearerToken,
                    out IServerResponse serverResponse);

                // Same copy as the crypto path, so ResponseError always reflects the last
                // dispatched request.
                ResponseError = new ServerResponseError(serverResponse.StatusCode, serverResponse.InternalError, serverResponse.Description);
            }

            // When the request type matches neither branch, the previous ResponseError is
            // returned, which is the initial NoContent value if nothing has run yet.
            return ResponseError;
        }
    }
}
