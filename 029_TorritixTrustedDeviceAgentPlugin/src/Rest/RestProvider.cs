/*
 * Talks to the verification service for secured component verification. DeviceRegistrationAction
 * is the entry point: when all four required device validation flags are set, it posts a challenge
 * for a nonce and has the component inspector sign a digest of the CSR and nonce. It then stores
 * an encrypted passport on the ScvDataInfo and posts the measurements; otherwise it only checks
 * the token with a GET. After each call the wrapper's ResponseError, or a caught exception,
 * becomes this class's ResponseError, and network failures are also kept in
 * NetworkConnectivityException. All calls share one wrapper and client, so they must not overlap.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;
using DaldeLix.Plugin.Communication.Interfaces;
using Torritix.Scv.Measurement.Interfaces;
using Torritix.TrustedDevice.Agent.Plugin.SecuredComponentVerification.Data;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.DataObjects;
using Torritix.TrustedDevice.Common.Enums;
using Torritix.TrustedDevice.Common.Helpers;
using Torritix.TrustedDevice.Common.Interfaces;
using Newtonsoft.Json;
using DaldeLix.Plugin.Communication;
using DaldeLix.Plugin.DeviceManager.Interfaces;
using RestSharp;

namespace Torritix.TrustedDevice.Agent.Plugin.SecuredComponentVerification.Rest
{
    // logic for SCV rest requests

    public class RestProvider : IDeviceRegistrationRestProvider
    {
        /// <summary>
        /// Each path puts the server's ApiUrl in place of {0} with nothing between, so ApiUrl needs
        /// a trailing slash; without one, its last segment and "verification" run together.
        /// </summary>
        private const string ChallengeApiPath = "{0}verification/api/v1/challenge";
        private const string MeasurementsApiPath = "{0}verification/api/v2/measurements";
        private const string ValidateTokenApiPath = "{0}verification/api/v1/validate-token";
        /// <summary>
        /// JWT claim name that RetrieveServiceTag reads as the service tag.
        /// </summary>
        private const string ServiceTagClaim = "st";

        /// <summary>
        /// Length of the "Bearer " prefix, stripped when the token arrives with it (the device manager's
        /// GetJwt returns the bare JWT).
        /// </summary>
        private readonly int JwtBearerTokenHeaderLength = IETFJsonWebSignatureTokens.BearerTokenType.Length + 1; // extra 1 is for space in between Bearer and Token
        /// <summary>
        /// Set only by HandleWebException for web failures other than Unauthorized, and cleared at
        /// the start of each request so it reflects only the latest call.
        /// </summary>
        public WebException NetworkConnectivityException { get; private set; } = null;
        /// <summary>
        /// Starts as 204 NoContent, so a caller reading it before any registration action sees that
        /// value; every action replaces it.
        /// </summary>
        public ServerResponseError ResponseError { get; private set; } = new ServerResponseError { StatusCode = HttpStatusCode.NoContent };
        private readonly ILogHelper _logHelper;
        private readonly IRestServiceProviderWrapper _restSvcProviderWrapper;
        private readonly IServerCommunication _serverComm;

        /// <summary>
        /// All three dependencies are required, and the base URI and certificate verifier are
        /// pushed to the wrapper straight away.
        /// </summary>
        public RestProvider(ILogHelper logHelper, IRestServiceProviderWrapper restSvcProviderWrapper, IServerCommunication serverComm)
        {
            _logHelper = logHelper ?? throw new ArgumentNullException(nameof(logHelper));
            _restSvcProviderWrapper = restSvcProviderWrapper ?? throw new ArgumentNullException(nameof(restSvcProviderWrapper));
            _serverComm = serverComm ?? throw new ArgumentNullException(nameof(serverComm));
            UpdateServerCommunication();
        }

        /// <summary>
        /// Copies ServiceUrl and the certificate verifier onto the shared wrapper; new Uri throws
        /// if ServiceUrl is null or not an absolute URI. Request paths are built from ApiUrl
        /// instead, so the two settings are separate.
        /// </summary>
        private void UpdateServerCommunication()
        {
            _restSvcProviderWrapper.BaseUri = new Uri(_serverComm.ServiceUrl);
            _restSvcProviderWrapper.RemoteCertificateVerifier = _serverComm.ServiceSslCertVerifier;
            _logHelper.LogInfo($"Rest provider base uri: {_restSvcProviderWrapper.BaseUri}");
        }

        #region IDeviceRegistrationRestProvider Implementation
        /// <summary>
        /// Expects exactly two extra parameters, an ScvDataInfo first and an IComponentInspector
        /// second. The value returned is the same object stored in ResponseError.
        /// </summary>
        public IServerResponse DeviceRegistrationAction(string bearerToken, DeviceRegistrationData deviceRegistrationData, params object[] parameters)
        {
            if (string.IsNullOrWhiteSpace(bearerToken)) { throw new ArgumentNullException(nameof(bearerToken)); }
            if (deviceRegistrationData == null) { throw new ArgumentNullException(nameof(deviceRegistrationData)); }
            if (parameters == null) { throw new ArgumentNullException(nameof(parameters)); }

            if (parameters.Length != 2) { throw new ArgumentException($"Invalid number of parameters, expected 2 but received {parameters.Length}", nameof(parameters)); }

            if (!(parameters[0] is ScvDataInfo)) { throw new ArgumentException($"Invalid 1st parameter type of {parameters[0].GetType()}", nameof(parameters)); }

            if (!(parameters[1] is IComponentInspector)) { throw new ArgumentException($"Invalid 2nd parameter type of {parameters[1].GetType()}", nameof(parameters)); }

            // Runs again on every action so a changed server setting is picked up before any
            // request.
            UpdateServerCommunication();

            // HasFlag with the OR of four flags is true only when every one of them is set; if,
            // say, GlobalPolicyInstalled is missing, control goes to the token check instead.
            if (deviceRegistrationData.DeviceValidationFlags.HasFlag(DeviceValidations.AppInstallerVerified | // make sure server URL pass
                                                                     DeviceValidations.GlobalPolicyInstalled |
                                                                     DeviceValidations.DeviceManagerInstalled |
                                                                     DeviceValidations.EventProcessorInstalled))
            {
                _logHelper.LogTrace("Device validation flags passed for Secured Component Verification");
                var scvResult = (ScvDataInfo)parameters[0];
                var scvComponentInspector = (IComponentInspector)parameters[1];

                // An empty tenant certificate does not stop verification; it only means no
                // encrypted passport is produced.
                var tenantCertificate = deviceRegistrationData.TenantCertificate;

                // retrieve nonce
                IServerResponse serverResponse;
                var nonce = ChallengeRequest(bearerToken, out serverResponse);

                // The challenge outcome is recorded first, so when the challenge fails its status
                // is what the method returns.
                ResponseError = new ServerResponseError(serverResponse.StatusCode, serverResponse.InternalError, serverResponse.Description);

                // Verification needs the nonce, so it runs only after a 200 challenge; any other
                // status, including those mapped by the exception handlers, stops here.
                if (ResponseError?.StatusCode == HttpStatusCode.OK)
                {
                    // Bad base64 in the CSR or nonce throws out of here to the caller instead of
                    // becoming a response.
                    VerifyRequest(bearerToken, scvComponentInspector, tenantCertificate, nonce, scvResult, out serverResponse);

                    ResponseError = new ServerResponseError(serverResponse.StatusCode, serverResponse.InternalError, serverResponse.Description);
                }
            }
            else
            {
                _logHelper.LogWarning($"Device validation flags failed for Secured Component Verification, flags = {deviceRegistrationData.DeviceValidationFlags}");
                IServerResponse serverResponse;
                _logHelper.LogTrace("Checking if registration is still valid");
                // Only the resulting status is kept: 200 means the registration still holds and
                // 401 that it does not.
                ValidateToken(bearerToken, out serverResponse);
                ResponseError = new ServerResponseError(serverResponse.StatusCode, serverResponse.InternalError, serverResponse.Description);
            }
            return ResponseError;
        }

        /// <summary>
        /// Returns an empty string for a blank token and null when the token has no st claim, so
        /// callers test the result with IsNullOrWhiteSpace.
        /// </summary>
        public string RetrieveServiceTag(string bearerToken)
        {
            var serviceTag = string.Empty;

            if (string.IsNullOrWhiteSpace(bearerToken))
            {
                _logHelper.LogWarning("Token is null or empty");
                return serviceTag;
            }

            // Throws if the token is not a well-formed JWT; this is not caught here.
            var bearer = bearerToken.StartsWith(IETFJsonWebSignatureTokens.BearerTokenType + " ", StringComparison.Ordinal);
            // The prefix is removed by length, so a token starting with the token type and one
            // space loses exactly those characters, and a bare JWT is parsed as it is. This
            // constructor only reads the claims; it does not check the signature.
            var jwtToken = new JwtSecurityToken(bearer ? bearerToken.Substring(JwtBearerTokenHeaderLength) : bearerToken);

            // If the claim appears more than once, the first one wins.
            serviceTag = jwtToken.Claims.FirstOrDefault(c => c.Type == ServiceTagClaim)?.Value;
            return serviceTag;
        }
        #endregion

        #region Challenge
        /// <summary>
        /// Returns the base64 nonce from the server, or an empty string when the response is null
        /// or an exception is caught; serverResponse is set on every path that does not rethrow.
        /// </summary>
        private string ChallengeRequest(string bearerToken, out IServerResponse serverResponse)
        {
            _logHelper.LogDebug("Challenge request - Begin");
            var nonce = string.Empty;

            try
            {
                // Cleared so a failure left over from an earlier request is not reported for this
                // one.
                NetworkConnectivityException = null;
                var serviceTag = RetrieveServiceTag(bearerToken);
                // A missing service tag is only logged; the request is still sent with it.
                if (string.IsNullOrWhiteSpace(serviceTag)) { _logHelper.LogWarning("Service tag is null or empty"); }

                var scvNonceRequest = new ScvNonceRequest { ServiceTag = serviceTag };

                // API path
                var apiUrl = string.Format(CultureInfo.InvariantCulture, ChallengeApiPath, _serverComm.ApiUrl);

                // A malformed URL is only logged; the request is still built and sent.
                if (!Uri.IsWellFormedUriString(apiUrl, UriKind.RelativeOrAbsolute)) { _logHelper.LogWarning(apiUrl + " is not well formed uri"); }

                var request = new RestRequest(apiUrl, Method.POST);
                // Every request carries the installer version read from the registry as a header.
                request.AddHeader("ClientAppVersion", new RegistryInformation().ApplicationInstallerVersion());

                // The serializer and JSON mode are set on the shared client before each post, the
                // same way in each request method.
                _restSvcProviderWrapper.RestClient.UseSerializer<RestJsonSerializer>();
                _restSvcProviderWrapper.RestClient.UseJson();

                var scvNonceResponse = _restSvcProviderWrapper.ExecutePost<ScvNonceResponse, ScvNonceRequest>(
                    request,
                    scvNonceRequest,
                    bearerToken,
                    true,
                    false,
                    false);

                if (scvNonceResponse != null)
                {
                    nonce = scvNonceResponse.Base64Nonce;
                }
                else
                {
                    _logHelper.LogError("Response is null. Unable to get nonce");
                }

                // The wrapper exposes the status of its last call, so it has to be read right
                // after the post and before any other call on the wrapper.
                serverResponse = _restSvcProviderWrapper.ResponseError;
                // Only exactly 200 counts as success here, while the verify step also accepts 202.
                if ((int)serverResponse.StatusCode == 200)
                {
                    _logHelper.LogInfo("Challenge request was successful");
                }
                else
                {
                    _logHelper.LogError($"Challenge request failed (Http status code = {_restSvcProviderWrapper.ResponseError.StatusCode})");
                }
            }
            catch (ArgumentException)
            {
                // Invalid definition of the API request; should be handled in the code instead of the web request
                throw;
            }
            catch (WebException webEx)
            {
                serverResponse = HandleWebException(webEx, "Challenge");
            }
            catch (Exception ex)
            {
                serverResponse = HandleException(ex);
            }

            _logHelper.LogDebug("Challenge request - End");
            return nonce;
        }

        /// <summary>
        /// An exception whose message is exactly "Unauthorized" becomes 401 and leaves
        /// NetworkConnectivityException alone. Any other web failure is stored there and reported
        /// as 404 "Network Connection Error", so callers can tell the two cases apart by status.
        /// </summary>
        private IServerResponse HandleWebException(WebException ex, string process)
        {
            if (ex.Message == "Unauthorized")
            {
                _logHelper.LogError("JWT is invalid - " + ex.Message);
                return new ServerResponseError(HttpStatusCode.Unauthorized, "JWT is invalid");
            }

            NetworkConnectivityException = ex;
            _logHelper.LogWarning($"{process} request network issue - {ex.Message} (exception status: {ex.Status})");
            return new ServerResponseError(HttpStatusCode.NotFound, "Network Connection Error");
        }

        /// <summary>
        /// Non-web failures default to 400 with the exception message as the description; the same
        /// "Unauthorized" message test gives 401 instead.
        /// </summary>
        private IServerResponse HandleException(Exception ex)
        {
            var status = HttpStatusCode.BadRequest;
            if (ex.Message == "Unauthorized")
            {
                status = HttpStatusCode.Unauthorized;
                _logHelper.LogError("JWT is invalid - " + ex.Message);
            }
            else
            {
                _logHelper.LogException(ex);
            }

            return new ServerResponseError(status, ex.Message);
        }
        #endregion

        #region Verify
        /// <summary>
        /// Unlike the challenge, the CSR and nonce decoding happen outside the try, so bad base64
        /// throws to the caller instead of becoming a response.
        /// </summary>
        private void VerifyRequest(string bearerToken, IComponentInspector componentInspector, string tenantCertificate, string nonce, IScvDataInfo scvResult, out IServerResponse serverResponse)
        {
            ScvMeasurementsResponse response = null;
            _logHelper.LogDebug("Verify request - Begin");
            var serviceTag = RetrieveServiceTag(bearerToken);
            if (string.IsNullOrWhiteSpace(serviceTag)) { _logHelper.LogWarning("Service tag is null or empty"); }

            // ScvCsr holds base64 text: the decoded bytes go to the inspector, while the text
            // itself is sent as Config.
            var csrBytes = Convert.FromBase64String(scvResult.ScvCsr);

            // The inspector returns the signed digest and gives back the plain digest through the
            // out argument; both are needed further on.
            var signedDigestBytes = componentInspector.CreateSignedDigest(csrBytes, Convert.FromBase64String(nonce), out var digestBytes);
            // Null or empty output from either one ends the step with 410 Gone, and no
            // measurements request is sent.
            if (signedDigestBytes == null || digestBytes == null || !signedDigestBytes.Any() || !digestBytes.Any())
            {
                _logHelper.LogWarning("Unable to create signed digest");
                serverResponse = new ServerResponseError(HttpStatusCode.Gone, "Missing signed digest");
                return;
            }

            // create a passport containing the ServiceTag, Digest, SignedDigest, and Nonce, and encrypt using the TenantCert
            BuildSignedDigest(tenantCertificate, nonce, scvResult, serviceTag, signedDigestBytes, digestBytes, out var digest, out var signedDigest);

            // Config carries the CSR still in base64, while Digest and DigestSignature are the
            // base64 strings made in BuildSignedDigest.
            var scvMeasurementsRequest = new ScvMeasurementsRequest { ServiceTag = serviceTag, Config = scvResult.ScvCsr, Digest = digest, DigestSignature = signedDigest };

            // API path
            var apiUrl = string.Format(CultureInfo.InvariantCulture, MeasurementsApiPath, _serverComm.ApiUrl);
            // As in the challenge, a malformed URL is only logged.
            if (!Uri.IsWellFormedUriString(apiUrl, UriKind.RelativeOrAbsolute)) { _logHelper.LogWarning(apiUrl + " is not well formed uri"); }

            try
            {
                // Cleared so only a failure from this post is reported.
                NetworkConnectivityException = null;

                var request = new RestRequest(apiUrl, Method.POST);
                request.AddHeader("ClientAppVersion", new RegistryInformation().ApplicationInstallerVersion());

                _restSvcProviderWrapper.RestClient.UseSerializer<RestJsonSerializer>();
                _restSvcProviderWrapper.RestClient.UseJson();

                response = _restSvcProviderWrapper.ExecutePost<ScvMeasurementsResponse, ScvMeasurementsRequest>(
                    request,
                    scvMeasurementsRequest,
                    bearerToken,
                    true,
                    false,
                    false);

                if (response != null)
                {
                    // Logs the verification result from the payload and keeps the whole response
                    // on the data object for later use.
                    _logHelper.LogInfo($"SCV Verification Response: {response.Payload.VerificationResult}");
                    scvResult.ScvMeasurementsResponse = response;
                }
                else
                {
                    _logHelper.LogError("Response is null. Unable to perform verification");
                }

                serverResponse = _restSvcProviderWrapper.ResponseError;
                // Both 200 and 202 count as success for this request.
                if ((int)serverResponse.StatusCode == 202
                    || (int)serverResponse.StatusCode == 200)
                {
                    _logHelper.LogInfo("Verify request was successful");
                }
                else
                {
                    _logHelper.LogError($"Verify request failed (Http status code = {_restSvcProviderWrapper.ResponseError.StatusCode})");
                }
            }
            catch (ArgumentException)
            {
                // Invalid definition of the API request; should be handled in the code instead of the web request
                throw;
            }
            catch (WebException webEx)
            {
                serverResponse = HandleWebException(webEx, "Verify");
            }
            catch (Exception ex)
            {
                serverResponse = HandleException(ex);
            }

            _logHelper.LogDebug("Verify request - End");
        }

        /// <summary>
        /// Fills digest and signedDigest before the try, so both are always set even if building
        /// the passport fails. The passport is encrypted only when a tenant certificate is present;
        /// otherwise, or on any exception, EncryptedPassport keeps its earlier value and the caller
        /// still posts the measurements.
        /// </summary>
        private void BuildSignedDigest(string tenantCertificate, string nonce, IScvDataInfo scvResult, string serviceTag, byte[] signedDigestBytes, byte[] digestBytes, out string digest, out string signedDigest)
        {
            digest = Convert.ToBase64String(digestBytes); // the digest as received is binary, that doesn't work well with json so we base64-encode it
            signedDigest = Convert.ToBase64String(signedDigestBytes); // the signedDigest as received is binary, that doesn't work well with json so we base64-encode it

            // try to create signed digest and generate a passport that we would want to send to the server
            try
            {
                // The passport bundles the CSR, service tag, both base64 digests and the nonce.
                var passport = new ScvPassport(scvResult.ScvCsr, serviceTag, digest, signedDigest, nonce);

                if (!string.IsNullOrEmpty(tenantCertificate))
                {
                    var encryptedPassport = new EncryptedScvPassport();
                    encryptedPassport.EncryptScvPassport(_logHelper, passport, tenantCertificate);
                    // Any CR-LF pairs in the serialized text become single LF characters before it
                    // is stored.
                    scvResult.EncryptedPassport = JsonConvert.SerializeObject(encryptedPassport).Replace("\r\n", "\n");
                }
                else
                {
                    _logHelper?.LogError("VerifyRequest - TenantCertificate not available");
                }
            }
            catch (Exception ex)
            {
                _logHelper?.LogException("Failed to generate SCV passport", ex);
            }
        }
        #endregion

        #region Registration check
        /// <summary>
        /// Used by DeviceRegistrationAction when the validation flags fail; sets serverResponse on
        /// every path that does not rethrow.
        /// </summary>
        internal void ValidateToken(string bearerToken, out IServerResponse serverResponse)
        {
            _logHelper.LogDebug("Registration check - Begin");

            try
            {
                NetworkConnectivityException = null;

                // API path
                var apiUrl = string.Format(CultureInfo.InvariantCulture, ValidateTokenApiPath, _serverComm.ApiUrl);

                if (!Uri.IsWellFormedUriString(apiUrl, UriKind.RelativeOrAbsolute))
                {
                    _logHelper.LogWarning(apiUrl + " is not well formed uri");
                }

                var request = new RestRequest(apiUrl, Method.GET);
                request.AddHeader("ClientAppVersion", new RegistryInformation().ApplicationInstallerVersion());

                // Any response body is ignored; only the status that the wrapper records
                // afterwards is used.
                _restSvcProviderWrapper.ExecuteGet<object>(request, bearerToken, true);
                serverResponse = _restSvcProviderWrapper.ResponseError;

                // 200 and 401 are both expected answers and are logged as info; any other status
                // is logged as an error.
                if ((int)serverResponse.StatusCode == 200)
                {
                    _logHelper.LogInfo("Registration is valid");
                }
                else if ((int)serverResponse.StatusCode == 401)
                {
                    _logHelper.LogInfo("Registration is not valid");
                }
                else
                {
                    _logHelper.LogError($"Registration check failed (Http status code = {_restSvcProviderWrapper.ResponseError.StatusCode})");
                }
            }
            catch (ArgumentException)
            {
                // Invalid definition of the API request; should be handled in the code instead of the web request
                throw;
            }
            catch (WebException webEx)
            {
                serverResponse = HandleWebException(webEx, "Registration check");
            }
            catch (Exception ex)
            {
                serverResponse = HandleException(ex);
            }

            _logHelper.LogDebug("Registration check - End");
        }
        #endregion
    }

    /// <summary>
    /// Body of the measurements POST, serialized under the names given by the JsonProperty
    /// attributes.
    /// </summary>
    public class ScvMeasurementsRequest
    {
        /// <summary>
        /// The pattern accepts exactly seven characters: any digit or letter first, then six digits
        /// or letters other than a, e, i, o and u in either case. For example, ABCD123 matches and
        /// A1E2345 does not.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("serviceTag")]
        [Required]
        // alphanumeric without normally excluded O,I
        [RegularExpression(@"^[\da-zA-Z]{1}[\db-df-hj-np-tv-zB-DF-HJ-NP-TV-Z]{6}$")]
        public string ServiceTag { get; set; }

        /// <summary>
        /// Config, Digest and DigestSignature are all marked required, like ServiceTag.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("config")]
        [Required]
        public string Config { get; set; }

        [Newtonsoft.Json.JsonProperty("digest")]
        [Required]
        public string Digest { get; set; }

        [Newtonsoft.Json.JsonProperty("digestSignature")]
        [Required]
        public string DigestSignature { get; set; }
    }

    /// <summary>
    /// Body of the challenge POST, which carries only the service tag.
    /// </summary>
    [Serializable]
    [DataContract]
    [JsonObject]
    public class ScvNonceRequest
    {
        /// <summary>
        /// Starts with an empty service tag instead of null; ChallengeRequest then assigns whatever
        /// RetrieveServiceTag returned.
        /// </summary>
        public ScvNonceRequest()
        {
            ServiceTag = string.Empty;
        }

        [DataMember(Name = "serviceTag")]
        [Newtonsoft.Json.JsonProperty("serviceTag")]
        [RegularExpression(@"^[\da-zA-Z]{1}[\db-df-hj-np-tv-zB-DF-HJ-NP-TV-Z]{6}$")]
        public string ServiceTag { get; set; } // alphanumeric without normally excluded O,I
    }

    /// <summary>
    /// The challenge reply: the JSON nonce field is kept as base64 text and decoded in
    /// VerifyRequest, where malformed base64 throws FormatException.
    /// </summary>
    [DataContract]
    public class ScvNonceResponse
    {
        [DataMember(Name = "nonce")]
        [Newtonsoft.Json.JsonProperty("nonce")]
        public string Base64Nonce { get; set; }
    }
}
