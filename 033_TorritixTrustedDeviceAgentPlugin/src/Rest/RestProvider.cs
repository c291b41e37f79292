/*
 * Sends one security score assessment event to the device service by HTTP POST and turns the
 * outcome into a server response. The caller passes a bearer token, the device registration data
 * and a one-element parameter array. The method checks these, refreshes the base URI and
 * certificate verifier from the server communication settings, builds the tenant- and
 * device-specific path, and posts the event through the REST wrapper. The wrapper's status, or a
 * status mapped from a caught exception, is returned and also kept in ResponseError. Network
 * failures are kept in NetworkConnectivityException until the next attempt.
 */
using System;
using System.Globalization;
using System.Net;
using DaldeLix.Plugin.Communication;
using DaldeLix.Plugin.Communication.Interfaces;
using Torritix.TrustedDevice.Agent.Plugin.SSDataPublisher.Data;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.DataObjects;
using Torritix.TrustedDevice.Common.Helpers;
using Torritix.TrustedDevice.Common.Interfaces;
using RestSharp;

namespace Torritix.TrustedDevice.Agent.Plugin.SSDataPublisher.Rest
{
    public class RestProvider : IDeviceRegistrationRestProvider
    {
        /// <summary>
        /// Placeholder {2} takes the base URI text, so the path is appended directly after it; {0}
        /// takes the tenant id and {1} the device id, both formatted as GUIDs.
        /// </summary>
        private const string UploadApiPath = "{2}devicesvc/api/v2/tenants/{0}/devices/{1}/event";
        private readonly ILogHelper _logHelper;

        private readonly IRestServiceProviderWrapper _restSvcProviderWrapper;
        private readonly IServerCommunication _serverCommunication;
        /// <summary>
        /// Set only when a WebException other than the "Unauthorized" one is caught, and cleared at
        /// the start of each upload attempt.
        /// </summary>
        public WebException NetworkConnectivityException { get; private set; }

        /// <summary>
        /// Holds a 204 status before any upload; it is replaced by every upload that reaches the
        /// end of DeviceRegistrationAction.
        /// </summary>
        public ServerResponseError ResponseError { get; private set; } = new ServerResponseError
            {StatusCode = (System.Net.HttpStatusCode) 204};

        public RestProvider(IRestServiceProviderWrapper restSvcProviderWrapper,
            IServerCommunication serverCommunication, ILogHelper logHelper)
        {
            _serverCommunication = serverCommunication ?? throw new ArgumentNullException(nameof(serverCommunication));
            _restSvcProviderWrapper = restSvcProviderWrapper ??
                                      throw new ArgumentNullException(nameof(restSvcProviderWrapper));
            _logHelper = logHelper ?? throw new ArgumentNullException(nameof(logHelper));

            // Runs here so the wrapper has a base URI and certificate verifier before the first
            // upload.
            UpdateServerCommunication();
        }

        /// <summary>
        /// Copies the current service URL and certificate verifier from the shared server
        /// communication object into the wrapper. Because it runs again before each upload, a
        /// changed URL takes effect on the next call; a malformed URL makes new Uri throw.
        /// </summary>
        private void UpdateServerCommunication()
        {
            _restSvcProviderWrapper.BaseUri = new Uri(_serverCommunication.ServiceUrl);
            _restSvcProviderWrapper.RemoteCertificateVerifier = _serverCommunication.ServiceSslCertVerifier;

            _logHelper.LogInfo($"Rest provider base uri: {_restSvcProviderWrapper.BaseUri}");
        }

        /// <summary>
        /// Uploads a security score assessment event.
        /// </summary>
        /// <param name="bearerToken">The bearer token.</param>
        /// <param name="deviceRegistrationData">The device registration data.</param>
        /// <param name="parameters">the parameters for the upload</param>
        /// <returns>The server response.</returns>
        /// <exception cref="ArgumentNullException">bearerToken
        /// or
        /// deviceRegistrationData
        /// or
        /// parameters</exception>
        /// <exception cref="ArgumentException">Invalid number of parameters
        /// or
        /// invalid parameter type</exception>
        public IServerResponse DeviceRegistrationAction(string bearerToken,
            Common.DataObjects.DeviceRegistrationData deviceRegistrationData, object[] parameters)
        {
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


            // Exactly one element is accepted; the type check below compares exact types, so a
            // subclass of SecurityScoreAssessmentEvent is rejected too.
            if (parameters.Length != 1)
            {
                throw new ArgumentException($"Invalid number of parameters, expected 1 but received {parameters.Length}",
                    nameof(parameters));
            }

            if (parameters[0].GetType() != typeof(SecurityScoreAssessmentEvent))
            {
                throw new ArgumentException($"Invalid parameter type of {parameters[0].GetType()}", nameof(parameters));
            }


            var newAssessment = (SecurityScoreAssessmentEvent) parameters[0];

            UpdateServerCommunication();

            _logHelper.LogDebug("Security Score assessment upload - Begin");


            //Prepares the request to post: url with tenant and device ids, json body and JWT.
            var deviceGuid = new Guid(deviceRegistrationData.TenantId);
            // Both ids must parse as GUIDs; a bad or null id throws here, before the try block, so
            // it reaches the caller rather than being mapped to a response.
            var tenantGuid = new Guid(deviceRegistrationData.DeviceId);
            // deviceGuid holds the tenant id and fills the tenants segment, while tenantGuid holds
            // the device id and fills the devices segment.
            var apiPath = string.Format(CultureInfo.InvariantCulture, UploadApiPath, deviceGuid, tenantGuid,
                _restSvcProviderWrapper.BaseUri);

            _logHelper.LogDebug("Security Score assessment upload - API:  " + apiPath);

            IServerResponse returnResult;

            var request = new RestRequest(apiPath, Method.POST);

            try
            {
                request.AddHeader("ClientAppVersion", new RegistryInformation().ApplicationInstallerVersion());
                // Cleared so that a network failure from an earlier call is not reported after
                // this one.
                NetworkConnectivityException = null;
                _restSvcProviderWrapper.RestClient.UseSerializer<RestJsonSerializer>();
                _restSvcProviderWrapper.RestClient.UseJson();
                _restSvcProviderWrapper.ExecutePost<RestResponse, SecurityScoreAssessmentEvent>(request, newAssessment,
                    bearerToken);
                // The status is read from the wrapper's ResponseError after the post, not from the
                // value that ExecutePost returns.
                returnResult = _restSvcProviderWrapper.ResponseError;

                // check to see if securly score assessment upload was successful or not
                if ((int)returnResult.StatusCode == 202)
                {
                    //Log that secutiry score assessment went through
                    _logHelper.LogInfo($"Security Score assessement upload was successful");
                }
                else
                {
                    //Log that secutiry score assessment failed
                    _logHelper.LogError($"Security Score assessment upload failed (Http status code = {returnResult.StatusCode})");
                }
            }
            catch (ArgumentException)
            {
                // Rethrown so that argument errors raised inside the upload reach the caller.
                // Without this catch the general handler below would turn them into a 400
                // response, so it must stay before the Exception catch.
                throw;
            }
            catch (WebException ex)
            {
                returnResult = HandleWebException(ex);
            }
            catch (Exception ex)
            {
                returnResult = HandleException(ex);
            }

            _logHelper.LogDebug("Security Score assessment upload - End");

            // Stores the last outcome for callers to read after the call; when an exception
            // propagates instead, the previous value remains.
            ResponseError = new ServerResponseError(returnResult.StatusCode, returnResult.InternalError,
                returnResult.Description);
            return returnResult;
        }

        private ServerResponseError HandleWebException(WebException ex)
        {
            // Matched on the exact message text; an "Unauthorized" WebException yields 401 and
            // leaves NetworkConnectivityException null.
            if (ex.Message == "Unauthorized")
            {
                _logHelper.LogError($"JWT is invalid - {ex.Message}");
                return new ServerResponseError(System.Net.HttpStatusCode.Unauthorized, "JWT is invalid");
            }

            NetworkConnectivityException = ex;
            _logHelper.LogWarning($"Security Score assessment upload network issue - {ex.Message} (exception status: {ex.Status})");
            // Any other WebException is reported as 404 "Network Connection Error", whatever its
            // actual status was.
            return new ServerResponseError(System.Net.HttpStatusCode.NotFound, "Network Connection Error");
        }

        private ServerResponseError HandleException(Exception ex)
        {
            // An exception whose message is exactly "No Content" becomes a 204 with a warning; all
            // other exceptions are logged in full and reported as 400.
            if (ex.Message == "No Content")
            {
                _logHelper.LogWarning($"Security Score assessment upload - No Content");
                return new ServerResponseError(System.Net.HttpStatusCode.NoContent, "No Content");
            }

            _logHelper.LogException(ex);
            return new ServerResponseError(System.Net.HttpStatusCode.BadRequest, "Unexpected exception");
        }
    }
}
