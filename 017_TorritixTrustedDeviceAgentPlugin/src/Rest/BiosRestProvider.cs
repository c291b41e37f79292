/*
 * Sends BIOS attestation, validation, latest-version and CVE requests to a REST server through an
 * injected wrapper that holds the RestSharp client and the status of the last response. Each
 * public request method first checks its arguments and points the wrapper at the given server. It
 * then clears its cached result and the status flags and posts a JSON body. Afterwards it sets
 * PlatformNotSupported, VersionNotSupported or ServerError from the outcome and caches the result
 * for the matching getter. DeviceRegistrationAction dispatches to these methods from an untyped
 * parameter array. Argument errors propagate to the caller, while network and other failures are
 * logged and, where they can be classified, recorded in the flags or NetworkConnectivityException
 * rather than thrown.
 */
using System;
using System.Linq;
using System.Net;
using DaldeLix.Plugin.Communication;
using DaldeLix.Plugin.Communication.Interfaces;
using Torritix.TrustedDevice.Agent.Plugin.BIOSServer.Interfaces;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.DataObjects;
using Torritix.TrustedDevice.Common.Enums;
using Torritix.TrustedDevice.Common.Helpers;
using Torritix.TrustedDevice.Common.Interfaces;
using DeviceRegistrationData = Torritix.TrustedDevice.Common.DataObjects.DeviceRegistrationData;
using RestSharp;

namespace Torritix.TrustedDevice.Agent.Plugin.BIOSServer.Rest
{
    /// <summary>
    /// Stateful: every request overwrites the shared wrapper's base URI and certificate verifier,
    /// and the flags and cached results describe only the latest call.
    /// </summary>
    public class BiosRestProvider : IBiosRestProvider
    {
        public bool PlatformNotSupported { get; private set; }

        public bool VersionNotSupported { get; private set; }

        /// <summary>
        /// Set by HandleWebException and CheckAndLogException and cleared by ResetFlags at the
        /// start of each request, so it reflects only the latest call.
        /// </summary>
        public WebException NetworkConnectivityException { get; private set; }

        public bool ServerError { get; private set; }

        /// <summary>
        /// The wrapper's status for the last executed request, which every method below reads after
        /// ExecutePost to decide between success and failure.
        /// </summary>
        public IServerResponse ResponseError => _restSvcProviderWrapper.ResponseError;

        /// <summary>
        /// The explicit implementation casts the same object to ServerResponseError, so it yields
        /// null when the wrapper holds null and throws InvalidCastException for any other
        /// IServerResponse type.
        /// </summary>
        ServerResponseError IDeviceRegistrationRestProvider.ResponseError =>
            (ServerResponseError) _restSvcProviderWrapper.ResponseError;

        /// <summary>
        /// Relative paths resolved against the BaseUri set by UpdateServerCommunication. The V3
        /// parameter path is tried first and the unversioned one is the fallback, and
        /// BiosCveInformation posts to the V3 latest-version path.
        /// </summary>
        private const string GetBiosInformationApiPath = "bios/attestation/parameter/all";
        private const string GetBiosInformationV3ApiPath = "bios/attestation/v3/parameter/all";
        private const string PostBiosResultsV3ApiPath = "bios/attestation/v3/validation";
        private const string BiosLatestVersionV2ApiPath = "bios/api/v2/latestbiosversion";
        private const string BiosLatestVersionV3ApiPath = "bios/api/v3/latestbiosversion";

        private readonly ILogHelper _logHelper;
        private readonly IRestServiceProviderWrapper _restSvcProviderWrapper;
        /// <summary>
        /// Cached results, one per request method; each is reset to null at the start of its
        /// request and is read back by the parameterless getters.
        /// </summary>
        private IBiosLatestVersion _biosLatestVersion;
        private IBiosResultsResponse _biosResults;
        private IBiosInformationResponseList _biosInfoList;
        private CveVerificationResponse _biosCveVerificationResponse;

        public BiosRestProvider(ILogHelper logHelper, IRestServiceProviderWrapper restSvcProviderWrapper)
        {
            _logHelper = logHelper ?? throw new ArgumentNullException(nameof(logHelper));
            _restSvcProviderWrapper = restSvcProviderWrapper ?? throw new ArgumentNullException(nameof(restSvcProviderWrapper));
        }

        /// <summary>
        /// Must run before a request is built. It throws when the connection is null and otherwise
        /// repoints the shared wrapper to the connection's ServiceUrl and certificate verifier. A
        /// malformed URL makes the Uri constructor throw, and that escapes to the caller because
        /// the call sits outside the try blocks.
        /// </summary>
        private void UpdateServerCommunication(IServerCommunication serverCommunication)
        {
            if (serverCommunication == null)
            {
                throw new ArgumentNullException(nameof(serverCommunication));
            }

            _restSvcProviderWrapper.BaseUri = new Uri(serverCommunication.ServiceUrl);

            _logHelper.LogInfo("Cert Pinning is enabled");
            _restSvcProviderWrapper.RemoteCertificateVerifier = serverCommunication.ServiceSslCertVerifier;

            _logHelper.LogInfo($"Rest provider base uri: {_restSvcProviderWrapper.BaseUri}");
        }

        /// <summary>
        /// The four getters return whatever the last matching request stored, possibly null,
        /// without contacting the server.
        /// </summary>
        public IBiosLatestVersion GetBiosLatestVersion()
        {
            return _biosLatestVersion;
        }

        public CveVerificationResponse GetBiosCveInformation()
        {
            return _biosCveVerificationResponse;
        }

        public IBiosResultsResponse GetBiosResults()
        {
            return _biosResults;
        }

        public IBiosInformationResponseList GetBiosInfoList()
        {
            return _biosInfoList;
        }
        
        /// <summary>
        /// Validation runs before any state change, so a bad argument leaves the previous cached
        /// list and flags untouched.
        /// </summary>
        public IBiosInformationResponseList GetBiosInformationList(IServerCommunication serverCommunication, BiosInformation biosInfo,
            string bearerToken)
        {
            if (biosInfo == null)
            {
                throw new ArgumentNullException(nameof(biosInfo));
            }

            if (string.IsNullOrEmpty(biosInfo.ImageId))
            {
                throw new ArgumentException("Missing ImageId");
            }

            if (string.IsNullOrEmpty(biosInfo.BiosVersion))
            {
                throw new ArgumentException("Missing BiosVersion");
            }

            _logHelper.LogInfo("GetBiosInformationList called");
            UpdateServerCommunication(serverCommunication);
            // Clearing the cache and flags first means that a failure below returns null rather
            // than the previous call's list.
            _biosInfoList = null;
            ResetFlags();

            // The V3 call carries the bearer token. A true status means the server gave a definite
            // answer, which includes the unsupported platform and unsupported version cases, where
            // the list is null.
            var v3Response = GetBiosInfoListV3(biosInfo, bearerToken);
            if (v3Response.Item1)
            {
                _biosInfoList = v3Response.Item2;
                _logHelper.LogInfo("GetBiosInformationList - Successful response from V2 API");
            }
            else
            {
                // A 401 from the V3 call stops here, with no fallback and a null result. Any other
                // status retries on the unversioned path, which is posted without the bearer
                // token.
                if (_restSvcProviderWrapper.ResponseError.StatusCode != HttpStatusCode.Unauthorized)
                {
                    _logHelper.LogInfo("GetBiosInformationList - Falling back to V1 API");

                    var request = new RestRequest(GetBiosInformationApiPath, Method.POST);

                    try
                    {
                        // Configures the shared RestSharp client for JSON before the post; success
                        // is judged afterwards from the wrapper's recorded status, not from the
                        // returned object.
                        _restSvcProviderWrapper.RestClient.UseSerializer<RestJsonSerializer>();
                        _restSvcProviderWrapper.RestClient.UseJson();
                        _biosInfoList =
                            _restSvcProviderWrapper
                                .ExecutePost<BiosInformationResponseList, BiosInformation>(
                                    request, biosInfo);
                        
                        if (_restSvcProviderWrapper.ResponseError.StatusCode == HttpStatusCode.OK)
                        {
                            _logHelper.LogInfo($"GetBiosInformationList - Successful");
                        }
                        else if(_restSvcProviderWrapper.ResponseError.StatusCode == HttpStatusCode.NoContent)
                        {
                            // On this path a 204 is the only sign of an unsupported platform.
                            // VersionNotSupported is not assigned here and keeps its earlier
                            // value, since ResetFlags does not clear it.
                            PlatformNotSupported = true;
                            _logHelper.LogWarning($"GetBiosInformationList - No Content");
                        }
                        else if(_restSvcProviderWrapper.ResponseError.StatusCode == HttpStatusCode.InternalServerError)
                        {
                            ServerError = true;
                            _logHelper.LogError($"GetBiosInformationList - Internal Server Error");
                        }
                        else
                        {
                            _logHelper.LogError(
                                $"GetBiosInformationList - Failed (Http status code = {_restSvcProviderWrapper.ResponseError.StatusCode})");
                        }
                    }
                    catch (ArgumentException)
                    {
                        // Rethrowing ahead of the general catch lets argument errors,
                        // ArgumentNullException included, reach the caller instead of being
                        // logged.
                        throw;
                    }
                    catch (WebException ex)
                    {
                        HandleWebException(ex);
                    }
                    catch (Exception ex)
                    {
                        // When the wrapper has recorded no response, BadRequest is substituted, so
                        // HandleException falls through to logging the exception.
                        HandleException(ex, _restSvcProviderWrapper.ResponseError?.StatusCode ?? HttpStatusCode.BadRequest);
                    }
                }
            }
            
            _logHelper.LogTrace($"GetBiosInformationList - End");
            return _biosInfoList;
        }

        /// <summary>
        /// Returns true only for an OK response whose Result is Success, Version or Platform. A
        /// null body, an unknown Result, a non-OK status or any non-argument exception returns
        /// false, so the caller can fall back.
        /// </summary>
        private (bool status, IBiosInformationResponseList response) GetBiosInfoListV3(BiosInformation biosInfo,
            string bearerToken)
        {
            var restRequest = new RestRequest(GetBiosInformationV3ApiPath, Method.POST);
            _restSvcProviderWrapper.RestClient.UseSerializer<RestJsonSerializer>();
            _restSvcProviderWrapper.RestClient.UseJson();
            
            try
            {
                // The ClientAppVersion header is read from the installed application's registry
                // data on every call; a non-argument exception from that read is caught below and
                // counts as a failed V3 call.
                restRequest.AddHeader("ClientAppVersion", new RegistryInformation().ApplicationInstallerVersion());
                var res = _restSvcProviderWrapper.ExecutePost<BiosInformationResponseListV2, BiosInformation>(restRequest, biosInfo, 
                    bearerToken);
                
                if (_restSvcProviderWrapper.ResponseError.StatusCode == HttpStatusCode.OK)
                {
                    _logHelper.LogInfo("GetBiosInformationListV3 - Successful call");
                    if (res != null)
                    {
                        if (res.Result == BiosInformationResponseResultV2.Success)
                        {
                            PlatformNotSupported = false;
                            VersionNotSupported = false;
                            _logHelper.LogTrace("GetBiosInformationListV3 - Platform and version supported");
                            return (true, res.ResponseList);
                        }

                        // Sets only VersionNotSupported, and the caller stores a null list.
                        if (res.Result == BiosInformationResponseResultV2.Version)
                        {
                            PlatformNotSupported = false;
                            VersionNotSupported = true;
                            _logHelper.LogTrace("GetBiosInformationListV3 - Version unsupported");
                            return (true, null);
                        }

                        // An unsupported platform sets both flags, so callers that check
                        // VersionNotSupported alone also treat it as unsupported.
                        if (res.Result == BiosInformationResponseResultV2.Platform)
                        {
                            PlatformNotSupported = true;
                            VersionNotSupported = true;
                            _logHelper.LogTrace("GetBiosInformationListV3 - Platform unsupported");
                            return (true, null);
                        }
                        
                        _logHelper.LogError($"GetBiosInformationListV3 - Invalid result value {res.Result}");
                        return (false, null);
                    }
                    
                    _logHelper.LogInfo("GetBiosInformationListV3 - Empty response, server failure");
                    return (false, null);
                }
                _logHelper.LogInfo($"GetBiosInformationListV3 - Communication failure, HTTP code: {_restSvcProviderWrapper.ResponseError.StatusCode}");
                return (false, null);
            }
            catch (ArgumentException)
            {
                throw;
            }
            catch (Exception ex)
            {
                // Exceptions, WebException included, are only logged here and never set
                // NetworkConnectivityException; the caller decides whether to retry on the older
                // path.
                _logHelper.LogInfo($"GetBiosInformationListV3 - Failed to communicate with server - " + ex.Message);
                return (false, null);
            }
        }

        /// <summary>
        /// Records the exception so that, after a null result, callers can tell a connectivity
        /// failure apart from a server-side one.
        /// </summary>
        private void HandleWebException(WebException ex)
        {
            NetworkConnectivityException = ex;
            _logHelper.LogWarning(
                $"Network issue - {ex.Message} (exception status: {ex.Status})");
        }

        /// <summary>
        /// Classifies a non-network exception by the status the wrapper recorded. For example, an
        /// exception thrown while the recorded status is 500 sets ServerError, while under 404 the
        /// exception itself is logged and no flag is set.
        /// </summary>
        private void HandleException(Exception ex, HttpStatusCode statusCode) 
        {
            if (statusCode == HttpStatusCode.NoContent)
            {
                PlatformNotSupported = true;
                _logHelper.LogWarning($"GetBiosInformationList - No Content");
            }
            else if (statusCode == HttpStatusCode.InternalServerError)
            {
                ServerError = true;
                _logHelper.LogWarning($"GetBiosInformationList - Internal Server Error");
            }
            else
            {
                _logHelper.LogException(ex);
            }
        }

        /// <summary>
        /// Posts validation results to the V3 path with the bearer token. Unlike the other
        /// requests, it sets no status flags from the HTTP code and only logs success or failure,
        /// tagged with the device's service tag.
        /// </summary>
        public IBiosResultsResponse PostBiosResults(IServerCommunication serverCommunication, BiosResults results, string bearerToken)
        {
            if (results == null)
            {
                throw new ArgumentNullException(nameof(results));
            }

            if (string.IsNullOrEmpty(results.ImageId))
            {
                throw new ArgumentException("Missing ImageId");
            }

            if (string.IsNullOrEmpty(results.BiosVersion))
            {
                throw new ArgumentException("Missing BiosVersion");
            }

            _logHelper.LogInfo("PostBiosResults called");
            UpdateServerCommunication(serverCommunication);
            _biosResults = null;
            ResetFlags();

            var request = new RestRequest(PostBiosResultsV3ApiPath, Method.POST);
            request.AddHeader("ClientAppVersion", new RegistryInformation().ApplicationInstallerVersion());

            // Takes the Value of the first endpoint id whose IdType equals serviceTag ignoring
            // case, so IdType SERVICETAG also matches. Null entries are skipped, and the tag is
            // null when none match or the list is null. It is used only in log text.
            var serviceTag = results.EndpointIds?.FirstOrDefault(x => x?.IdType?.Equals("serviceTag", StringComparison.OrdinalIgnoreCase) ?? false)?.Value;

            try
            {
                _restSvcProviderWrapper.RestClient.UseSerializer<RestJsonSerializer>();
                _restSvcProviderWrapper.RestClient.UseJson();
                _biosResults =
                    _restSvcProviderWrapper
                        .ExecutePost<BiosResultsResponse, BiosResults>(
                            request, results, bearerToken);

                var call = nameof(PostBiosResults);
                LogStatus(call, serviceTag);
            }
            catch (ArgumentException)
            {
                throw;
            }
            catch (WebException ex)
            {
                CheckAndLogException(ex, serviceTag);
            }
            catch (Exception ex)
            {
                // Non-network failures are only logged; the result stays null if ExecutePost
                // threw.
                _logHelper.LogException(ex);
            }

            _logHelper.LogTrace($"PostBiosResults - End");
            return _biosResults;
        }
        
        /// <summary>
        /// Wraps the image id in a BiosImageId body and posts it to the V2 latest-version path.
        /// Unlike the list request, a 204 sets no flag here and is logged as a failure through the
        /// default case.
        /// </summary>
        public IBiosLatestVersion BiosLatestVersion(IServerCommunication serverCommunication, string imageId, string bearerToken)
        {
            if (string.IsNullOrEmpty(imageId))
            {
                throw new ArgumentNullException(nameof(imageId));
            }

            _logHelper.LogInfo("BiosLatestVersion called");
            UpdateServerCommunication(serverCommunication);
            _biosLatestVersion = null;
            ResetFlags();

            var request = new RestRequest(BiosLatestVersionV2ApiPath, Method.POST);
            request.AddHeader("ClientAppVersion", new RegistryInformation().ApplicationInstallerVersion());

            try
            {
                _restSvcProviderWrapper.RestClient.UseSerializer<RestJsonSerializer>();
                _restSvcProviderWrapper.RestClient.UseJson();
                _biosLatestVersion =
                    _restSvcProviderWrapper
                        .ExecutePost<BiosLatestVersion, BiosImageId>(
                            request, new BiosImageId(imageId), bearerToken);
                
                switch (_restSvcProviderWrapper.ResponseError.StatusCode)
                {
                    case HttpStatusCode.OK:
                        // A 200 with a null body or null VersionList throws here. The general
                        // catch then passes status OK to HandleException, which logs the
                        // exception, and whatever was assigned above is still returned.
                        _logHelper.LogInfo($"GetBiosInformationList - Successfully retrieved {_biosLatestVersion.VersionList.Count} entries");
                        break;

                    case HttpStatusCode.InternalServerError:
                        ServerError = true;
                        _logHelper.LogError($"GetBiosInformationList - Internal Server Error");
                        break;

                    default:
                        _logHelper.LogError(
                            $"GetBiosInformationList - Failed (Http status code = {_restSvcProviderWrapper.ResponseError.StatusCode})");
                        break;
                }
            }
            catch (ArgumentException)
            {
                throw;
            }
            catch (WebException ex)
            {
                HandleWebException(ex);
            }
            catch (Exception ex)
            {
                HandleException(ex, _restSvcProviderWrapper.ResponseError?.StatusCode ?? HttpStatusCode.BadRequest);
            }

            _logHelper.LogTrace($"BiosLatestVersion - End");
            return _biosLatestVersion;
        }

        /// <summary>
        /// Posts the image details to the V3 latest-version path and returns the CVE verification
        /// response. A 202 is treated as a normal outcome meaning the installed version already
        /// matches the recommended one.
        /// </summary>
        public CveVerificationResponse BiosCveInformation(IServerCommunication serverCommunication, BiosImageInfo biosImageInfo, string bearerToken)
        {
            if (biosImageInfo == null)
            {
                throw new ArgumentNullException(nameof(biosImageInfo));
            }

            _logHelper.LogInfo("BiosCveInformation called");
            UpdateServerCommunication(serverCommunication);
            _biosCveVerificationResponse = null;
            ResetFlags();

            var request = new RestRequest(BiosLatestVersionV3ApiPath, Method.POST);
            request.AddHeader("ClientAppVersion", new RegistryInformation().ApplicationInstallerVersion());

            try
            {
                _restSvcProviderWrapper.RestClient.UseSerializer<RestJsonSerializer>();
                _restSvcProviderWrapper.RestClient.UseJson();
                _biosCveVerificationResponse =
                    _restSvcProviderWrapper
                        .ExecutePost<CveVerificationResponse, BiosImageInfo>(
                            request, biosImageInfo, bearerToken);

                switch (_restSvcProviderWrapper.ResponseError.StatusCode)
                {
                    case HttpStatusCode.OK:
                        // The logged count is 1 when the payload is valid and names a latest
                        // version, and 0 otherwise; for example, a valid payload with an empty
                        // LatestVersion logs 0 entries.
                        _logHelper.LogInfo(
                            $"BiosCveInformation - Successfully retrieved {(_biosCveVerificationResponse.IsPayloadValid && !string.IsNullOrEmpty(_biosCveVerificationResponse.Payload.LatestVersion) ? 1 : 0)} entries");
                        break;

                    case HttpStatusCode.Accepted:
                        _logHelper.LogInfo($"BiosCveInformation - Accepted. Installed version is same as Recommended version.");
                        break;

                    case HttpStatusCode.InternalServerError:
                        ServerError = true;
                        _logHelper.LogError($"BiosCveInformation - Internal Server Error");
                        break;

                    default:
                        _logHelper.LogError(
                            $"BiosCveInformation - Failed (Http status code = {_restSvcProviderWrapper.ResponseError.StatusCode})");
                        break;
                }
            }
            catch (ArgumentException)
            {
                throw;
            }
            catch (WebException ex)
            {
                HandleWebException(ex);
            }
            catch (Exception ex)
            {
                HandleException(ex, _restSvcProviderWrapper.ResponseError?.StatusCode ?? HttpStatusCode.BadRequest);
            }

            _logHelper.LogTrace($"BiosCveInformation - End");
            return _biosCveVerificationResponse;
        }

        /// <summary>
        /// Used only by PostBiosResults. Like HandleWebException it records the exception, but a
        /// ConnectFailure logs only a warning, while any other WebException status is logged with
        /// its details; both messages include the service tag.
        /// </summary>
        private void CheckAndLogException(WebException ex, string serviceTag)
        {
            NetworkConnectivityException = ex;

            if (ex.Status == WebExceptionStatus.ConnectFailure)
            {
                _logHelper.LogWarning("Network connectivity issue for Service Tag: " + serviceTag);
            }
            else
            {
                _logHelper.LogException(
                    "WebException detected for Service Tag: " + serviceTag,
                    ex);
            }
        }

        /// <summary>
        /// Treats only 200 as success; any other status, including 202 or 204, is logged as an
        /// error.
        /// </summary>
        private void LogStatus(string name, string serviceTag)
        {
            if (_restSvcProviderWrapper.ResponseError.StatusCode == HttpStatusCode.OK)
            {
                _logHelper.LogInfo($"{name} - Successful. Service Tag: {serviceTag}");
            }
            else
            {
                _logHelper.LogError(
                    $"{name} - Failed Http status code: {_restSvcProviderWrapper.ResponseError.StatusCode}, Service Tag: {serviceTag}");
            }
        }

        /// <summary>
        /// VersionNotSupported is not cleared here. Only GetBiosInfoListV3 assigns it, so after the
        /// other requests it still holds the value from the last list request.
        /// </summary>
        private void ResetFlags()
        {
            PlatformNotSupported = false;
            NetworkConnectivityException = null;
            ServerError = false;
        }

        /// <summary>
        /// Untyped entry point. The parameters must be exactly an api value, a server connection
        /// and a request body, and the body is a BiosInformation, BiosResults, image id string or
        /// BiosImageInfo depending on the api. For example, GetBiosLatestVersion with a connection
        /// and the string img runs BiosLatestVersion with that id.
        /// </summary>
        public IServerResponse DeviceRegistrationAction(string bearerToken, DeviceRegistrationData deviceRegistrationData, params object[] parameters)
        {
            // The token is checked here but not in the request methods it calls, so a blank token
            // never reaches the server through this route.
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

            if (parameters.Length != 3)
            {
                throw new ArgumentException($"Invalid number of parameters,  received {parameters.Length}",
                    nameof(parameters));
            }

            if (!(parameters[0] is BiosApi))
            { 
                // The remaining elements are cast directly below, so a wrong type there raises
                // InvalidCastException rather than ArgumentException.
                throw new ArgumentException($"Invalid parameter type of {parameters[0].GetType()}",
                    nameof(parameters));
            }

            var api = (BiosApi) parameters[0];
            var communication = (IServerCommunication) parameters[1];

            // An api value without a case sends no request and simply returns the current
            // ResponseError.
            switch (api)
            {
                case BiosApi.GetBiosInformation:
                    var biosInfo = (BiosInformation) parameters[2];
                    // Assigning the return value repeats the caching the called method already
                    // did, so the getters see the same object.
                    _biosInfoList = GetBiosInformationList(communication, biosInfo, bearerToken);
                    break;

                case BiosApi.PostBiosResults:
                    var biosResults = (BiosResults) parameters[2];
                    _biosResults = PostBiosResults(communication, biosResults, bearerToken);
                    break;

                case BiosApi.GetBiosLatestVersion:
                    var imageId = (string) parameters[2];
                    _biosLatestVersion = BiosLatestVersion(communication, imageId, bearerToken);
                    break;

                case BiosApi.GetBiosCveInformation:
                    var cveInfo = (BiosImageInfo) parameters[2];
                    _biosCveVerificationResponse = BiosCveInformation(communication, cveInfo, bearerToken);
                    break;
            }

            // Returns the wrapper's last status rather than the result object; callers read the
            // result through the getters.
            return ResponseError;
        }
    }
}
