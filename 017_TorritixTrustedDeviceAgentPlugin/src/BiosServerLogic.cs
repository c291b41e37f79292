/*
 * Wraps the BIOS server requests that the plugin makes. Each public method passes an API selector,
 * the server communication object and a payload to the device registration action, together with
 * the REST provider. It then reads that call's result back from the same provider, so the provider
 * is shared state and its result getter must be read only after the action returns. A null result
 * becomes a ServerResponseErrorException built from the provider's ResponseError. Two of the four
 * methods first set an HTTP status on that error from the provider's failure flags.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using Torritix.TrustedDevice.Agent.Plugin.BIOSServer.Interfaces;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.DataObjects;
using Torritix.TrustedDevice.Common.Enums;
using Torritix.TrustedDevice.Common.Exceptions;
using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.SelCrypt.Cryptography;

namespace Torritix.TrustedDevice.Agent.Plugin.BIOSServer
{
    public class BiosServerLogic : IBiosServerLogic
    {
        private readonly ILogHelper _logHelper;
        /// <summary>
        /// Passed into every registration action and then queried for the outcome: the result
        /// getters, ResponseError, PlatformNotSupported, VersionNotSupported, ServerError and
        /// NetworkConnectivityException.
        /// </summary>
        private readonly IBiosRestProvider _biosRestProvider;
        /// <summary>
        /// Runs every request below and is assigned only by the three-argument constructor, which
        /// is the one the plugin's InitializePlugin uses.
        /// </summary>
        private readonly IPrimaryActionDeviceRegistration _primaryActionDeviceRegistration;

        /// <summary>
        /// BIOS Server core logic.
        /// </summary>
        /// <param name="logHelper"></param>
        /// <param name="biosRestProvider"></param>
        public BiosServerLogic(ILogHelper logHelper, IBiosRestProvider biosRestProvider)
        {
            // Null dependencies throw here, at construction, rather than at the first request.
            _logHelper = logHelper ?? throw new ArgumentNullException(nameof(logHelper));

            _biosRestProvider = biosRestProvider ?? throw new ArgumentNullException(nameof(biosRestProvider));
        }

        /// <summary>
        /// BIOS Server core logic.
        /// </summary>
        /// <param name="logHelper"></param>
        /// <param name="biosRestProvider"></param>
        /// <param name="primaryActionDeviceRegistration"></param>
        public BiosServerLogic(ILogHelper logHelper, IBiosRestProvider biosRestProvider, IPrimaryActionDeviceRegistration primaryActionDeviceRegistration)
        {
            _logHelper = logHelper ?? throw new ArgumentNullException(nameof(logHelper));

            _biosRestProvider = biosRestProvider ?? throw new ArgumentNullException(nameof(biosRestProvider));

            _primaryActionDeviceRegistration = primaryActionDeviceRegistration ?? throw new ArgumentNullException(nameof(primaryActionDeviceRegistration));
        }
        
        /// <summary>
        /// Get BIOS infromation list calls the server to get latest BIOS Information.
        /// </summary>
        /// <param name="serverCommunication"></param>
        /// <param name="biosInfo"></param>
        /// <returns>BIOS information required for the post BIOS image information.</returns>
        public IBiosInformationResponseList GetBiosInformationListRequest(IServerCommunication serverCommunication, BiosInformation biosInfo)
        {
            _logHelper.LogInfo("Calling rest service provider to get BIOS information");

            // The object array is positional: the API selector, then the server communication,
            // then the request payload. Every method in this class passes false and
            // DeviceValidations.None unchanged.
            _primaryActionDeviceRegistration.PerformDeviceRegistrationAction(
               _biosRestProvider,
               new object[] { BiosApi.GetBiosInformation, serverCommunication, biosInfo },
               false,
               DaldeLix.Plugin.DeviceManager.Interfaces.DeviceValidations.None
            );
            // Reads the result that the action above left on the provider; null means no list was
            // produced.
            var biosInfoResponse = _biosRestProvider.GetBiosInfoList();

            if (biosInfoResponse == null)
            {
                // Flags are checked in a fixed priority and the first one set picks the kind and
                // status. Platform unsupported and version unsupported both give 204 No Content, a
                // connectivity exception gives 404 Not Found, a server error gives 500, and no
                // flag gives 200 OK. For example, with PlatformNotSupported and ServerError both
                // set, the exception carries PlatformNotSupported and 204.
                HttpStatusCode status;
                ServerResponseErrorKind kind;
                if (_biosRestProvider.PlatformNotSupported)
                {
                    kind = ServerResponseErrorKind.PlatformNotSupported;
                    status = HttpStatusCode.NoContent;
                }
                else if (_biosRestProvider.VersionNotSupported)
                {
                    kind = ServerResponseErrorKind.VersionNotSupported;
                    status = HttpStatusCode.NoContent;
                }
                else if (_biosRestProvider.NetworkConnectivityException != null)
                {
                    kind = ServerResponseErrorKind.None;
                    status = HttpStatusCode.NotFound;
                }
                else if (_biosRestProvider.ServerError)
                {
                    kind = ServerResponseErrorKind.None;
                    status = HttpStatusCode.InternalServerError;
                }
                else
                {
                    kind = ServerResponseErrorKind.None;
                    status = HttpStatusCode.OK;
                }

                // The chosen status is set on the provider's ResponseError, which is then wrapped
                // with the chosen kind and the connectivity exception, itself possibly null.
                _biosRestProvider.ResponseError.StatusCode = status;
                throw new ServerResponseErrorException(
                    _biosRestProvider.ResponseError,
                    kind,
                    "Failed to get BIOS information",
                    _biosRestProvider.NetworkConnectivityException);
            }

            return (biosInfoResponse);
        }

        /// <summary>
        /// Post BIOS results calls the server to post any BIOS results.
        /// </summary>
        /// <param name="serverCommunication"></param>
        /// <param name="biosResults"></param>
        /// <returns>BIOS action result.</returns>
        public IBiosResultsResponse PostBiosResults(IServerCommunication serverCommunication, BiosResults biosResults)
        {
            _logHelper.LogInfo("Calling rest service provider to post BIOS results");

            _primaryActionDeviceRegistration.PerformDeviceRegistrationAction(
                _biosRestProvider,
                new object[] { BiosApi.PostBiosResults, serverCommunication, biosResults },
                false,
                DaldeLix.Plugin.DeviceManager.Interfaces.DeviceValidations.None
             );
            var postBiosResults = _biosRestProvider.GetBiosResults();

            // Here a null result is thrown with the provider's ResponseError as it is and kind
            // None; no status is chosen from the flags.
            if (postBiosResults == null)
            {
                throw new ServerResponseErrorException(
                    _biosRestProvider.ResponseError,
                    ServerResponseErrorKind.None,
                    "Failed to post BIOS results",
                    _biosRestProvider.NetworkConnectivityException);
            }

            return (postBiosResults);
        }

        /// <summary>
        /// BIOS latest version calls the server to get latest BIOS version.
        /// </summary>
        /// <param name="serverCommunication"></param>
        /// <param name="imageId"></param>
        /// <returns>List of BIOS version and is latest version information.</returns>
        public IBiosLatestVersion BiosLatestVersion(IServerCommunication serverCommunication, string imageId)
        {
            _logHelper.LogInfo("Calling rest service provider to get BIOS information");

            // The payload is the image id string exactly as given by the caller.
            _primaryActionDeviceRegistration.PerformDeviceRegistrationAction(
               _biosRestProvider,
               new object[] { BiosApi.GetBiosLatestVersion, serverCommunication, imageId },
               false,
               DaldeLix.Plugin.DeviceManager.Interfaces.DeviceValidations.None
            );
            var biosLatestVersion = _biosRestProvider.GetBiosLatestVersion();

            if (biosLatestVersion == null)
            {
                // The exception is built first and the status is then set on its own
                // ResponseError. A connectivity exception gives 404, otherwise a server error
                // gives 500. With neither flag set, the status is left as the provider reported
                // it. The platform and version flags are not consulted here.
                var ex = new ServerResponseErrorException(
                    _biosRestProvider.ResponseError,
                    ServerResponseErrorKind.None,
                    "Failed to get BIOS version list",
                    _biosRestProvider.NetworkConnectivityException);
                if (_biosRestProvider.NetworkConnectivityException != null)
                {
                    ex.ResponseError.StatusCode = HttpStatusCode.NotFound;
                }
                else if (_biosRestProvider.ServerError)
                {
                    ex.ResponseError.StatusCode = HttpStatusCode.InternalServerError;
                }
                    
                throw ex;
            }

            return (biosLatestVersion);
        }

        /// <summary>
        /// Call the server with the BIOS + MT flow
        /// </summary>
        /// <param name="serverCommunication"></param>
        /// <param name="systemInformation"></param>
        /// <returns>A list of CVEs affecting MT + BIOS with an HMAC to verify the integgrity of the CVE packages</returns>
        public CveVerificationResponse GetBiosCveInformation(IServerCommunication serverCommunication, ISystemInformation systemInformation)
        {
            _logHelper.LogInfo("Calling rest service provider to get CVE information");

            // A new 64-byte random value is drawn on every call and sent Base64-encoded as the
            // nonce. 64 bytes encode to 88 characters, the last two of which are padding.
            var random = new TorritixRandomNumberGenerator();
            var bytes = new byte[64];
            random.GetBytes(bytes);
            var nonce = Convert.ToBase64String(bytes);

            // The payload is built inline from systemInformation, with BiosVersion filling
            // ImageVersion and ModelId filling ModelName. If systemInformation is null, the
            // null-conditional reads leave every field null except the nonce, and the request is
            // still sent.
            _primaryActionDeviceRegistration.PerformDeviceRegistrationAction(
               _biosRestProvider,
               new object[] {
                   BiosApi.GetBiosCveInformation,
                   serverCommunication,
                   new BiosImageInfo
                   {
                       ImageId = systemInformation?.ImageId,
                       ImageVersion = systemInformation?.BiosVersion,
                       ServiceTag = systemInformation?.ServiceTag,
                       ClientVersion = systemInformation?.ClientVersion,
                       ModelName = systemInformation?.ModelId,
                       ClientTimestamp = systemInformation?.ClientTimestamp,
                       Nonce = nonce
                   }
               },
               false,
               DaldeLix.Plugin.DeviceManager.Interfaces.DeviceValidations.None
            );
            var biosCveInformation = _biosRestProvider.GetBiosCveInformation();

            if (biosCveInformation == null)
            {
                // Uses the same status rule as BiosLatestVersion: 404 for a connectivity
                // exception, otherwise 500 for a server error, otherwise unchanged.
                var ex = new ServerResponseErrorException(
                    _biosRestProvider.ResponseError,
                    ServerResponseErrorKind.None,
                    "Failed to get CVE information",
                    _biosRestProvider.NetworkConnectivityException);
                if (_biosRestProvider.NetworkConnectivityException != null)
                {
                    ex.ResponseError.StatusCode = HttpStatusCode.NotFound;
                }
                else if (_biosRestProvider.ServerError)
                {
                    ex.ResponseError.StatusCode = HttpStatusCode.InternalServerError;
                }
                throw ex;
            }

            return (biosCveInformation);
        }
    }
}
